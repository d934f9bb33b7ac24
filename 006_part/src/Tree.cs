/*
 * Runs three demonstrations, each on a fresh three-level random tree: printing it before and after
 * a recursive child swap, printing it beside its shallow and deep copies, and searching it for the
 * value 5.
 */
using System;

public class Tree
{
    public static void Main(string[] args)
    { TreeNode tm, tm2, tm3;
      tm = TreeNode.makeTreeLevels(3);
      Console.Write("Tree\n");
      tm.printTree();
      Console.Write("\n");
      tm.recChildSwap();
      Console.Write("Rec Swapped\n");
      tm.printTree();
      Console.Write("\n");

      tm = TreeNode.makeTreeLevels(3);
      // The shallow copy shares every DataNode with tm and the deep copy shares none, yet all
      // three print the same here because no value is changed.
      tm2 = tm.copyTreeShallow();
      tm3 = tm.copyTreeDeep();
   
      Console.Write("Tree\n");
      tm.printTree();
      Console.Write("\n");
      Console.Write("Copied Shared\n");
      tm2.printTree();
      Console.Write("\n");
      Console.Write("Copied Deep\n");
      tm3.printTree();
      Console.Write("\n");

      tm = TreeNode.makeTreeLevels(3);
      Console.Write("Tree\n");
      tm.printTree();
      Console.Write("\n");
      if (tm.searchTree(5)) Console.Write("Contains 5.\n");
      else Console.Write("Does Not Contain 5.\n");
    }
}
