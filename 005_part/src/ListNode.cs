using System;

public class ListNode {
    private ListNode next;  // Reference to the next list node
    private DataNode data;  // Reference to the data being stored

    // Create a list of k elements
    public static ListNode makeListSize(int k) {
        // Each new node is pushed on the front, so k of 0 or less returns null.
        ListNode head = null;

        for (int i = 0; i < k; i++) {
            DataNode data = DataNode.makeRandomDataNode();

            ListNode node = new ListNode();
            node.data = data;
            node.next = head;

            head = node;
        }

        return head;
    }

    // Print the list
    public void printList() {
        for (ListNode ptr = this; ptr != null; ptr = ptr.next) {
            Console.Write(ptr.data.value + " ");
        }
    }

    // Append two lists together
    // Returns the base of the combined list
    // Modifies the first list
    public static ListNode append(ListNode l, ListNode lp) {
        // An empty side just yields the other list, with nothing modified.
        if (l == null)
            return lp;

        if (lp == null)
            return l;

        // Walks to the tail of l; the tail is then linked to lp's first node, so lp's nodes are
        // shared, not copied.
        ListNode pPrev = l;
        ListNode pPtr = l.next;

        while (pPtr != null) {
            pPrev = pPtr;
            pPtr = pPtr.next;
        }

        pPrev.next = lp;
        return l;
    }


    // Copies a linked list using copy by reference
    // Returns the base of the copied list
    public ListNode copyListShared() {
        ListNode baseCopyPtr = null;

        if (this == null)
            return baseCopyPtr;

        // Set up the base of the copied list
        baseCopyPtr = new ListNode();
        // The new nodes point at the same DataNode objects, so changing a value through either
        // list shows in both.
        baseCopyPtr.data = this.data;

        ListNode pCopyPrev = baseCopyPtr;
        ListNode pCopyPtr = this.next;

        while (pCopyPtr != null) {
            ListNode temp = new ListNode();
            temp.data = pCopyPtr.data;
            pCopyPrev.next = temp;
            pCopyPrev = temp;
            pCopyPtr = pCopyPtr.next;
        }

        return baseCopyPtr;
    }

    // Copies a linked list using deep copy
    // Returns the base of the copied list
    public ListNode copyListDeep() {
        ListNode baseCopyPtr = null;

        if (this == null)
            return baseCopyPtr;

        // Set up the base of the copied list
        baseCopyPtr = new ListNode();
        // Each DataNode is duplicated, so the copy's values change independently of the original.
        baseCopyPtr.data = this.data.copyDataNode();

        ListNode pCopyPrev = baseCopyPtr;
        ListNode pCopyPtr = this.next;

        while (pCopyPtr != null) {
            ListNode temp = new ListNode();
            temp.data = pCopyPtr.data.copyDataNode();
            pCopyPrev.next = temp;
            pCopyPrev = temp;
            pCopyPtr = pCopyPtr.next;
        }

        return baseCopyPtr;
    }

    // Find a node containing data value v
    public bool find(int v) {
        ListNode ptr = this;

        while (ptr != null) {
            if (ptr.data.value == v)
                return true;
            ptr = ptr.next;
        }

        return false;
    }

    // Insert value v into position pos in the list
    // Returns the base of the new list
    // Modifies the list in place
    public ListNode insert(int pos, int v) {
        ListNode newNode = new ListNode();
        DataNode data = new DataNode();

        data.value = v;
        newNode.data = data;

        // A new head is returned, so callers must keep the return value instead of the old
        // reference.
        if (pos == 0) {
            newNode.next = this;
            return newNode;
        }

        ListNode ptr = this;
        ListNode ptrNext = this.next;

        // ptr ends on the node at index pos-1; pos must be between 1 and the list length, and pos
        // equal to the length attaches at the tail.
        int count = 1;
        while (count != pos) {
            ptr = ptrNext;
            ptrNext = ptr.next;
            count++;
        }

        ptr.next = newNode;
        newNode.next = ptrNext;

        return this;
    }

    // Remove the first node containing the value v
    // Returns the base of the new list
    // Modifies the list in place
    // If none found, returns the original list unmodified
    public ListNode remove(int v) {
        if (this == null)
            return this;

        // If value is in the first node, remove it
        if (data.value == v)
            return this.next;

        ListNode curr = this;
        ListNode next = this.next;

        // Loop through until next holds v
        while (next != null) {
            if (next.data.value == v)
                break;
            curr = next;
            next = next.next;
        }

        // Remove next from the list
        if (next != null)
            curr.next = next.next;

        return this;
    }

    // Reverses a list in place, returns base of new list
    public static ListNode reverse(ListNode l) {
        if (l == null)
            return l;

        ListNode prev = null;
        ListNode ptr = l;

        while (ptr != null) {
            // ptr.next is read before temp.next is overwritten; the other order would lose the
            // rest of the list.
            ListNode temp = ptr;
            ptr = ptr.next;
            temp.next = prev;
            prev = temp;
        }

        // prev is the old tail, now the head; the old head l ends up with next set to null.
        return prev;
    }
}
