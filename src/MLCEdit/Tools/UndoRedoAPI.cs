/*
 * Holds the undo, redo and undo-backup stacks as static fields shared across the program; ClearAll
 * empties all three together.
 */
using System.Collections.Generic;
using Syntec.OpenCNC;

namespace MLCEdit.Tools
{
    public class UndoRedoAPI
    {
        public static Stack<Undo> UndoStack = new Stack<Undo>();

        public static Stack<Undo> RedoStack = new Stack<Undo>();

        public static Stack<Undo> UndoBackUpStack = new Stack<Undo>();

        public static void ClearAll()
        {
            UndoStack.Clear();
            UndoBackUpStack.Clear();
            RedoStack.Clear();
        }
    }
}
