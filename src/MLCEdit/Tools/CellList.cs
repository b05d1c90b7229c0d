/*
 * Keeps a static index of ladder cells by name, grouped under keys produced by GetGroupName. Each
 * cell records every grid position where it is used, plus a short and a long comment.
 * AddCellToList creates a cell on its first use, filling its comments from the register defaults
 * if ReloadWithRegDefCmt has supplied them. RemoveCellFromList drops the cell when its last use
 * goes. These and comment edits raise OnCellCommentChanged or OnCellCommentRemoved so listeners
 * can stay in step. ShiftCellPositions moves positions after rows are inserted, and AddCusCmt2Res
 * exports every commented cell as a TRegCmtRes.
 */
using System.Drawing;
using System.Collections.Generic;

namespace MLCEdit.Tools
{
    //Cell的結構類別
    public class Cell
    {
        /// <summary>
        /// Name is the exact string passed to AddCellToList, and lookups compare against it as
        /// given. The comments stay null until a default or an edit sets them.
        /// </summary>
        public string Name;
        public string ShortComment;
        public string LongComment;
        /// <summary>
        /// Each use adds one point, with X as the row and Y as the column as ShiftCellPositions
        /// reads them. Points are not de-duplicated.
        /// </summary>
        public List<Point> PointList;

        //建構子
        public Cell()
        {
            PointList = new List<Point>();
        }
    }

    public class CellComment
    {
        //定義屬於該群組的Cell
        public readonly static string[] GroupNameList = { "I", "O", "C", "S", "A", "R", "CT", "TM", "AX", "JMP", "JSR" };

        //宣告事件委派:通知要增修註解
        public delegate void OnCellCommentChangedEventHandler(Cell cell);
        /// <summary>
        /// Raised when a cell is created, loses one of several points, has its comments edited, or
        /// is given a default comment.
        /// </summary>
        public static event OnCellCommentChangedEventHandler OnCellCommentChanged;

        //宣告事件委派:通知要刪Index的註解
        public delegate void OnCellCommentRemovedEventHandler(Cell cell);
        /// <summary>
        /// Raised only when a cell's last point goes and the cell itself is removed from its group.
        /// </summary>
        public static event OnCellCommentRemovedEventHandler OnCellCommentRemoved;

        //key:該群組的名稱 通常每個field的第一個字元而已
        //Value:對應的7-cell
        private static Dictionary<string, List<Cell>> m_CellCommentList = new Dictionary<string, List<Cell>>();

        /// <summary>
        /// 清除全部的Index
        /// </summary>
        public static void Clear()
        {
            // Only points and cells are cleared. The group keys and the stored default comments
            // stay, and no events are raised.
            foreach (List<Cell> cellList in m_CellCommentList.Values)
            {
                foreach (Cell cell in cellList)
                {
                    cell.PointList.Clear();
                }
                cellList.Clear();
            }
        }

        /// <summary>
        /// 加入一個該Cell
        /// </summary>
        /// <param name="szCellName">欲加入的該Cell文字名稱</param>
        /// <param name="point">欲加入的Cell的座標</param>
        public static void AddCellToList(string szCellName, Point point)
        {
            string groupName = GetGroupName(szCellName);
            // An empty key means the name has no group, such as an empty name or one starting with
            // 'E', and it is not indexed.
            if (groupName.Length <= 0)
                return;

            List<Cell> cellList = GetCellList(groupName);
            // A cell is created either when its group is new or when the group lacks that name.
            // Adding a known name only appends the point, and no event is raised.
            bool isCellAdded = false;
            //CellList中沒有該群組
            if (cellList == null)
            {
                cellList = new List<Cell>();
                m_CellCommentList[groupName] = cellList;
                isCellAdded = true;
            }
            else
            {
                int nCellIndex = FindCellIndex(szCellName, cellList);
                bool isCellExisted = (nCellIndex >= 0) && (nCellIndex < cellList.Count);
                if (isCellExisted)
                {
                    //找到該Cell
                    cellList[nCellIndex].PointList.Add(point);
                }
                else
                {
                    //要加入的Cell不存在群組中
                    isCellAdded = true;
                }
            }

            if (isCellAdded)
            {
                Cell cell = new Cell();
                cell.Name = szCellName;
                cell.PointList.Add(point);
                // Default comments apply only once ReloadWithRegDefCmt has stored a resource. Null
                // fields leave the new cell's comment null.
                if (m_RegDefCmt != null)
                {
                    TComment cmt = m_RegDefCmt.GetCmt(szCellName);
                    if (cmt != null)
                    {
                        if (cmt.shortComment != null)
                            cell.ShortComment = cmt.shortComment;
                        if (cmt.longComment != null)
                            cell.LongComment = cmt.longComment;
                    }
                }
                cellList.Add(cell);
                if (OnCellCommentChanged != null)
                    OnCellCommentChanged(cell);
            }
        }

        /// <summary>
        /// 刪除某一個該群組的該Cell
        /// </summary>
        /// <param name="szCellName">欲刪除的Cell的名稱</param>
        /// <param name="point">欲刪除的Cell的座標</param>
        public static void RemoveCellFromList(string szCellName, Point point)
        {
            string groupName = GetGroupName(szCellName);
            List<Cell> cellList = GetCellList(groupName);
            if (cellList == null)
                return;

            int nCellIndex = FindCellIndex(szCellName, cellList);
            bool isCellExisted = (nCellIndex >= 0) && (nCellIndex < cellList.Count);

            if (!isCellExisted)
                return;

            Cell cell = cellList[nCellIndex];
            // When the cell has a single point, the cell is removed whatever point is passed.
            // Otherwise only the matching point is taken out of its list.
            if (isUsedOnlyOnce(cell) == true)
            {
                //找到該Cell而且只使用一次
                cellList.RemoveAt(nCellIndex);
                if (OnCellCommentRemoved != null)
                    OnCellCommentRemoved(cell);
            }
            else
            {
                //找到該Cell但是有重複使用
                cell.PointList.Remove(point);
                if (OnCellCommentChanged != null)
                    OnCellCommentChanged(cell);
            }
        }

        /// <summary>
        /// 編輯修改Cell的註解
        /// </summary>
        /// <param name="szCellName">欲修改的Cell名稱</param>
        /// <param name="szShortComment">短註解</param>
        /// <param name="szLongComment">長註解</param>
        public static void EditCellComment(string szCellName, string szShortComment, string szLongComment)
        {
            string groupName = GetGroupName(szCellName);
            List<Cell> cellList = GetCellList(groupName);
            if (cellList == null)
                return;

            int nCellIndex = FindCellIndex(szCellName, cellList);
            bool isCellExisted = (nCellIndex >= 0) && (nCellIndex < cellList.Count);
            if (!isCellExisted)
                return;

            Cell cell = cellList[nCellIndex];
            // Both comments are replaced, so passing null for one of them clears it.
            cell.ShortComment = szShortComment;
            cell.LongComment = szLongComment;
            if (OnCellCommentChanged != null)
                OnCellCommentChanged(cell);
        }

        /// <summary>
        /// 取得Cell的短註解
        /// </summary>
        /// <param name="szCellName">欲取得註解的Cell名稱</param>
        /// <returns>指定的Cell名稱所屬的短註解</returns>
        public static string GetCellShortComment(string szCellName)
        {
            string groupName = GetGroupName(szCellName);
            List<Cell> cellList = GetCellList(groupName);
            if (cellList == null)
                return "";

            int nCellIndex = FindCellIndex(szCellName, cellList);
            if (nCellIndex < 0)
                return "";

            // Returns "" when the cell is unknown, but null when a known cell has no short
            // comment.
            return cellList[nCellIndex].ShortComment;
        }

        /// <summary>
        /// 取得Cell的長註解
        /// </summary>
        /// <param name="szCellName">欲取得註解的Cell名稱</param>
        /// <returns>指定的Cell名稱所屬的長註解</returns>
        public static string GetCellLongComment(string szCellName)
        {
            string groupName = GetGroupName(szCellName);
            List<Cell> cellList = GetCellList(groupName);
            if (cellList == null)
                return "";

            int nCellIndex = FindCellIndex(szCellName, cellList);
            if (nCellIndex < 0)
                return "";

            // Same as the short form: "" for an unknown cell, null for a known cell without a long
            // comment.
            return cellList[nCellIndex].LongComment;
        }

        /// <summary>
        /// 取得Cell的位置
        /// </summary>
        /// <param name="szCellName">該Cell的名稱</param>
        /// <returns>該Cell的所有座標</returns>
        public static List<Point> GetCellPositions(string szCellName)
        {
            List<Point> emptyList = new List<Point>();
            string groupName = GetGroupName(szCellName);
            List<Cell> cellList = GetCellList(groupName);

            if (cellList == null)
                return emptyList;

            int nCellIndex = FindCellIndex(szCellName, cellList);
            bool isCellExisted = (nCellIndex >= 0) && (nCellIndex < cellList.Count);

            // The cell's own list is returned, so changes made by the caller alter the index. A
            // new empty list is returned when the cell is not found.
            if (isCellExisted)
                return cellList[nCellIndex].PointList;
            return emptyList;
        }

        /// <summary>
        /// 使最小列以上的所有Cell座標都往下位移x行
        /// </summary>
        /// <param name="nShift">向下位移的列數</param>
        /// <param name="nMinRow">最小列數</param>
        public static void ShiftCellPositions(int nShift, int nMinRow)
        {
            foreach (List<Cell> cellList in m_CellCommentList.Values)
            {
                foreach (Cell cell in cellList)
                {
                    // Walks backwards because shifted points are removed and appended at the end,
                    // where the loop has already passed, so each point moves once. With points
                    // (3,1) and (7,2), nShift 2 and nMinRow 5, only (7,2) moves, becoming (9,2).
                    // Shifted points end up last in their list.
                    for (int nPoint = cell.PointList.Count - 1; nPoint >= 0; nPoint--)
                    {
                        // Only rows strictly greater than nMinRow move; a point on nMinRow itself
                        // stays.
                        if (cell.PointList[nPoint].X > nMinRow)
                        {
                            int nShiftRow = cell.PointList[nPoint].X;
                            int nColumn = cell.PointList[nPoint].Y;
                            cell.PointList.RemoveAt(nPoint);
                            cell.PointList.Add(new Point(nShiftRow + nShift, nColumn));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 取得所有的7個欄位的Cell資料
        /// </summary>
        /// <returns>所有的7-cell資料</returns>
        public static List<List<Cell>> GetAllCellList()
        {
            List<List<Cell>> cellLists = new List<List<Cell>>();
            // The group lists themselves are returned, including empty ones left by Clear or by
            // removals.
            foreach (List<Cell> cellList in m_CellCommentList.Values)
                cellLists.Add(cellList);
            return cellLists;
        }

        /// <summary>
        /// 取得「O,C,A,R,TM」欄位所屬的Cell資料
        /// </summary>
        /// <returns></returns>
        public static List<List<Cell>> GetOutputCellList()
        {
            List<List<Cell>> cellLists = new List<List<Cell>>();
            foreach (string key in m_CellCommentList.Keys)
                if (key == "O" || key == "C" || key == "A" || key == "R" || key == "TM")
                    cellLists.Add(m_CellCommentList[key]);
            return cellLists;
        }

        /// <summary>
        /// 以暫存器預設註解更新所有Cell的註解
        /// </summary>
        /// <param name="cmtRes">暫存器預設註解</param>
        public static void ReloadWithRegDefCmt(TRegCmtRes cmtRes)
        {
            // A null resource is ignored, and any previously stored defaults stay in effect.
            if (cmtRes == null)
                return;

            // Storing the resource also makes AddCellToList seed cells created later.
            m_RegDefCmt = cmtRes;
            foreach (List<Cell> cellList in m_CellCommentList.Values)
            {
                if (cellList == null)
                    continue;

                foreach (Cell cell in cellList)
                {
                    TComment cmt = m_RegDefCmt.GetCmt(cell.Name);
                    if (cmt == null)
                        continue;

                    if (cmt.shortComment != null)
                        cell.ShortComment = cmt.shortComment;
                    if (cmt.longComment != null)
                        cell.LongComment = cmt.longComment;
                    // The event is raised for every cell that has an entry, even when the text is
                    // unchanged.
                    if (OnCellCommentChanged != null)
                        OnCellCommentChanged(cell);
                }
            }
        }

        /// <summary>
        /// 將有註解的Cell加入成自訂註解資源
        /// </summary>
        /// <returns>自訂註解資源</returns>
        public static TRegCmtRes AddCusCmt2Res()
        {
            TRegCmtRes cmtRes = new TRegCmtRes();
            foreach (List<Cell> cellList in m_CellCommentList.Values)
            {
                if (cellList == null)
                    continue;

                foreach (Cell cell in cellList)
                {
                    TComment cmt = new TComment(cell.Name);
                    // Every exported entry is marked as a custom comment, whether the text came
                    // from an edit or from a default.
                    cmt.isCustomComment = true;
                    if (cell.ShortComment != null)
                        cmt.shortComment = cell.ShortComment;
                    if (cell.LongComment != null)
                        cmt.longComment = cell.LongComment;
                    // A cell is exported only when at least one of its comments is non-empty.
                    if (cmt.shortComment.Length > 0 || cmt.longComment.Length > 0)
                        cmtRes.AddRes(cmt, true);
                }
            }
            return cmtRes;
        }

        /// <summary>
        /// 依Cell名稱取得所屬的群組名稱
        /// </summary>
        /// <param name="szCellName">Cell名稱</param>
        /// <returns>群組名稱，無所屬群組時為空字串</returns>
        public static string GetGroupName(string szCellName)
        {
            string groupName;
            // Grouping uses the printed form of the name, while FindCellIndex matches the name
            // exactly as given.
            szCellName = plc.GetPrintString(szCellName);
            // Two-letter prefixes are tested before falling back to the first character. For
            // example "CT…" gives "CT", "JM…" gives "JMP", "JS…" gives "JSR", and "X…" gives "X".
            if (szCellName == "" || szCellName[0] == 'E')
                groupName = "";
            else if (szCellName[0] == 'C' && szCellName[1] == 'T')
                groupName = "CT";
            else if (szCellName[0] == 'A' && szCellName[1] == 'X')
                groupName = "AX";
            else if (szCellName[0] == 'T' && szCellName[1] == 'M')
                groupName = "TM";
            else if (szCellName[0] == 'J' && szCellName[1] == 'M')
                groupName = "JMP";
            else if (szCellName[0] == 'J' && szCellName[1] == 'S')
                groupName = "JSR";
            else
                groupName = szCellName[0].ToString();
            return groupName;
        }

        //以下為輔助用
        /// <summary>
        /// 依群組名稱取得其七個欄位的Cell資料
        /// </summary>
        /// <param name="szGroupName">群組名稱</param>
        /// <returns>該群組名稱所屬的Cell資料</returns>
        private static List<Cell> GetCellList(string szGroupName)
        {
            // Returns null for a group with no list yet; callers treat that as "cell not found".
            if (m_CellCommentList.ContainsKey(szGroupName))
                return m_CellCommentList[szGroupName];
            else
                return null;
        }

        /// <summary>
        /// 取得Cell的Index所處的欄列數
        /// </summary>
        /// <param name="szCellName">欲尋找的Cell名稱</param>
        /// <param name="cellList"></param>
        /// <returns>該Cell位在於群組中的Index</returns>
        private static int FindCellIndex(string szCellName, List<Cell> cellList)
        {
            // A linear search returning the first exact, case-sensitive match, or -1 when there is
            // none.
            for (int nCell = 0; nCell < cellList.Count; nCell++)
                if (cellList[nCell].Name == szCellName)
                    return nCell;
            return -1;
        }

        /// <summary>
        /// 判斷該Cell是否只使用過一次
        /// </summary>
        /// <param name="cell">欲判斷是否是僅被使用過一次的Cell</param>
        /// <returns></returns>
        private static bool isUsedOnlyOnce(Cell cell)
        {
            // True only for exactly one point, and false for a null cell.
            if (cell != null &&
                cell.PointList.Count == 1)
                return true;
            return false;
        }

        /// <summary>
        /// Stays null until ReloadWithRegDefCmt supplies a non-null resource.
        /// </summary>
        private static TRegCmtRes m_RegDefCmt;
    }
}
