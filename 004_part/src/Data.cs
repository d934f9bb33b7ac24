/// <summary>
/// Holds one int with default reference equality, so equal Vals stay distinct keys.
/// </summary>
public class Data
{
	public int Val;
	public Data(int v)
	{
		Val = v;
	}
}
