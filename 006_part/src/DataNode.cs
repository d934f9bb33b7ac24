/*
 * Wraps one integer, made either from a seeded random number reduced to 0–99 or copied from
 * another node.
 */
using System;

public class DataNode
{
     public Int32 value;

     static Random rr = new Random(0);

     public static Int32 scale(Int32 n)
     {   int s;
         if (n < 0) s = -1;
         else s = 1;
         n = n * s;
         // After the sign flip, -345 becomes 345 and then 45.
         n = n % 100;
         return n;
     }

     public static DataNode makeRandomDataNode()
     { DataNode d = new DataNode();
       d.value = scale(rr.Next());
       return d;
     }

     public DataNode copyDataNode()
     { DataNode d = new DataNode();
       d.value = value;
       return d;
     }
}
