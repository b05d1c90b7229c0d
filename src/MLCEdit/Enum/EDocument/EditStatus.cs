/*
 * Marks a document Clean (0, the default) or Dirty.
 */
using System;
 
namespace MLCEdit.Enum.EDocument
{
    public enum EditStatus
    {
        Clean,
        Dirty
    }
}
