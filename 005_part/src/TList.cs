/*
 * Runs each ListNode operation in its own block on fresh lists from makeListSize, printing the
 * list before and after append, shared and deep copy, find, insert, remove and reverse. Values
 * come from DataNode's fixed-seed Random, so each run prints the same lists. Operations that can
 * change the head return it, so their results are assigned back to a.
 */
using System;

public class TList {
    public static void Main(string[] args) {
        // Append two lists together
        {
            ListNode a = ListNode.makeListSize(5);
            ListNode b = ListNode.makeListSize(5);

            Console.Write("List\n");
            a.printList();
            Console.Write("\n");
            Console.Write("List\n");
            b.printList();
            Console.Write("\n");

            // append links b onto the tail of a, so both lists now share b's five nodes.
            a = ListNode.append(a, b);

            Console.Write("Appended\n");
            a.printList();
            Console.Write("\n");
        }

        // Copy a list using shallow copy and deep copy
        {
            ListNode a = ListNode.makeListSize(10);
            // The shared copy has new ListNodes that point at a's DataNode objects, so a value
            // change made through a would show in copyA but not in deepCopyA.
            ListNode copyA = a.copyListShared();
            ListNode deepCopyA = a.copyListDeep();

            Console.Write("List\n");
            a.printList();
            Console.Write("\n");
            Console.Write("Copied Shared\n");
            copyA.printList();
            Console.Write("\n");
            Console.Write("Copied Deep\n");
            deepCopyA.printList();
            Console.Write("\n");
        }

        // Find an element in the list
        {
            ListNode a = ListNode.makeListSize(10);
            Console.Write("List\n");
            a.printList();
            Console.Write("\n");
            if (a.find(5) == true) {
                Console.Write("Contains 5.\n");
            }
            else {
                Console.Write("Does Not Contain 5.\n");
            }
        }

        // Insert an element into the list
        {
            ListNode a = ListNode.makeListSize(10);
            Console.Write("List\n");
            a.printList();
            Console.Write("\n");
            // With 10 nodes, pos 10 walks to the last node and adds 20 at the end; pos must not
            // exceed the list length.
            a = a.insert(10, 20);
            a = a.insert(0, 5);
            a = a.insert(5, 12);
            Console.Write("Inserted\n");
            a.printList();
            Console.Write("\n");
        }

        // Remove an element from the list
        {
            ListNode a = ListNode.makeListSize(10);
            Console.Write("List\n");
            a.printList();
            Console.Write("\n");
            // Each remove drops only the first match, so a repeated value needs one call per copy.
            for (int i = 5; i <= 20; i++) {
                a = a.remove(i);
            }
            Console.Write("Removed all elems [5, 20]\n");
            a.printList();
            Console.Write("\n");
        }

        // Reverse a list in place
        {
            ListNode a = ListNode.makeListSize(10);
            Console.Write("List\n");
            a.printList();
            Console.Write("\n");
            // reverse returns the old tail as the new head.
            a = ListNode.reverse(a);
            Console.Write("Reversed\n");
            a.printList();
            Console.Write("\n");
        }
    }
}
