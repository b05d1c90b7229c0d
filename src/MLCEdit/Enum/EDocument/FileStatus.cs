/*
 * Separates New_File (0, the default) from Exist_File (1).
 */
using System;
 
namespace MLCEdit.Enum.EDocument
{
    public enum FileStatus
    {
        New_File,
        Exist_File
    }
}
