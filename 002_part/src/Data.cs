/// <summary>
/// Holds one integer; it compares by reference, since Equals isn't overridden.
/// </summary>
public class Data {
    public int Val;
    public Data(int v) {
        Val = v;
    }
}
