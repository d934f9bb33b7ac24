/*
 * Builds full binary trees of random DataNodes and walks them recursively for parenthesized
 * in-order printing, shallow and deep copying, value search, and mirroring by swapping children.
 * The instance methods step only into non-null children, so a missing child ends that branch.
 */
using System;

public class TreeNode
{
  private TreeNode left;
  private TreeNode right;
  private DataNode data;

  public static TreeNode makeTreeLevels(Int32 depth)
  {
      // Depth 3 yields 1+2+4 = 7 nodes, and depth 0 returns null, which leaves the bottom level's
      // children null.
      if (depth == 0) return null;
      TreeNode l =  makeTreeLevels(depth-1);
      TreeNode r =  makeTreeLevels(depth-1);
      DataNode d =  DataNode.makeRandomDataNode();
      TreeNode t =  new TreeNode();

      t.left = l; t.right = r; t.data = d;
      return t;
  }


  public void printTree()
  {  if (this == null) return;
     // A leaf prints as "(42)", and a node with two leaf children prints as "((7) 42 (9))".
     Console.Write("(");
     if (left != null) {left.printTree(); Console.Write(" ");}
     Console.Write(data.value);
     if (right != null) {Console.Write(" "); right.printTree();}
     Console.Write(")"); 
  }


  public TreeNode copyTreeShallow()
  {  if (this == null) return null;
     TreeNode res = new TreeNode();
     // Shares the DataNode reference, so a value changed through either tree shows in both.
     res.data = data; 
     if (left != null) res.left  = left.copyTreeShallow();
     else              res.left  = null;
     if (right != null) res.right = right.copyTreeShallow();
     else             res.right = null;
     return res;
  }


 public TreeNode copyTreeDeep()
 {  if (this == null) return null;
    TreeNode res = new TreeNode();
    res.data = data.copyDataNode(); 
    if (left != null) res.left  = left.copyTreeDeep();
    else              res.left  = null;
    if (right != null) res.right = right.copyTreeDeep();
    else             res.right = null;
    return res;
 }


 public Boolean searchTree(Int32 v)
 { if (this == null) return false;
   if (data.value==v) return true;
   // Searches in pre-order and stops at the first match, so the right subtree is skipped once the
   // left one finds v.
   if (left != null && left.searchTree(v)) return true;
   if (right != null && right.searchTree(v)) return true;
   return false;
 }



 public void recChildSwap()
 { if (this == null) return;
   if (left != null) left.recChildSwap();
   if (right != null) right.recChildSwap();
   // Children are swapped only after both subtrees are mirrored, which turns the whole tree into
   // its mirror image.
   TreeNode tmp = left;
   left = right;
   right = tmp;
 }

}
