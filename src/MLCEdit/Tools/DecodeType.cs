namespace MLCEdit.Tools
{
    /// <summary>
    /// Opcodes (byte 1 of a cell) that the editor writes itself: an empty cell, a horizontal
    /// link, a subprogram label and its return.
    /// </summary>
    public enum DecodeType : byte
    {
        ADDR_BLANK_N_CELL = 0,
        ADDR_BLANK_P_CELL = 13,
        ADDR_RTS_P_CELL = 208,
        ADDR_LABEL_P_CELL = 213,
    }

    /// <summary>
    /// Byte 1 of a row whose first cell names a subprogram.
    /// </summary>
    public enum CellType : byte
    {
        CellName = DecodeType.ADDR_LABEL_P_CELL,
    }
}
