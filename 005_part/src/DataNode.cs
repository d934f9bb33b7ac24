using System;

public class DataNode {
    public int value; // Actual value
    
    /// <summary>
    /// Fixed seed 0, so every run prints the same sequence of lists.
    /// </summary>
    private static readonly Random rr = new Random(0);

    // Scale function to bring the value to [0, 99]
    public static int scale(int n) {
        int m;
        if (n < 0)
            m = -1;
        else
            m = 1;
        // Flips a negative n to positive before the remainder, e.g. -1234 becomes 1234, then 34.
        n *= m;
        n %= 100;
        return n;
    }

    // Function to create a new DataNode object with a random value
    public static DataNode makeRandomDataNode() {
        DataNode n = new DataNode();
        // Random.Next is never negative, so scale only reduces it modulo 100.
        n.value = scale(rr.Next());
        return n;
    }

    // Function to copy a DataNode object
    public DataNode copyDataNode() {
        DataNode copy = new DataNode();
        copy.value = this.value;
        return copy;
    }
}
