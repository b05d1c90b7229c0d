/*
 * Keeps three process-wide static stacks of Undo entries, for undo, redo and an undo backup, and
 * ClearAll empties all three together.
 */
using System.Collections.Generic;
using System.Collections;


namespace mlc1
{
    public class UndoRedoAPI
    {
        static public void ClearAll()
        {
            UndoStack.Clear();
            UndoBackUpStack.Clear();
            RedoStack.Clear();
        }
        static public Stack<Undo> UndoStack = new Stack<Undo>();
        static public Stack<Undo> RedoStack = new Stack<Undo>();
        static public Stack<Undo> UndoBackUpStack = new Stack<Undo>();
    }
}
