/*
 * Holds device comments and looks them up by device name, such as D100 or X10.3. Entries come from
 * tab-separated comment files or from single TComment objects. Custom entries go to the front of
 * one shared list, so the linear search in GetCmt meets them before built-in ones. An entry named
 * as a range like D100~D109 covers every device number in it, and OutputCusRes writes only the
 * custom entries, in the same tab-separated form AddRes reads.
 */
using System;
using System.Collections.Generic;
using MLCEdit.Enum;
using System.IO;
using MLCEdit.Tools;

namespace MLCEdit.Tools
{
    public class TRegCmtRes
    {
        #region Variable
        List<TComment> CommentArray;
        #endregion

        /// <summary>
        /// Try to get comment with specified name
        /// </summary>
        /// <param name="name">Comment name</param>
        /// <returns>Matched comment object</returns>
        public TComment GetCmt(string name)
        {
            int target = 0, start = 0, end = 0;                     //Target number, comment space start and end

            //Special treatment for AX,CT,TM coil
            string Coil;
            // The prefix is two letters when AX, CT or TM appears anywhere in the name and one
            // letter otherwise: "CT5" gives "CT" and "D100" gives "D".
            if (name.IndexOf("AX") != -1 || name.IndexOf("CT") != -1 || name.IndexOf("TM") != -1)
            {
                Coil = name.Substring(0, 2);                        //If name is AX,CT or TM
            }
            else
            {
                Coil = name.Substring(0, 1);
            }

            //Coil No, X0.1 this .1 maybe '0' or '1'
            bool isBitDevice = false;                       //判断要查找的device是按位还是按寄存器的
            if( name.IndexOf(".") != -1 )
            {
                isBitDevice = true;
            }
            try
            {
                if (isBitDevice)
                {
                    // For "X10.3" the number between prefix and dot gives target 10. The bit part
                    // is parsed only so that a malformed one like "X10.a" returns null, and only
                    // the word number is compared against ranges.
                    int index = name.IndexOf('.');
                    target = Convert.ToInt32(name.Substring(Coil.Length, index - Coil.Length));
                    int bitNo = Convert.ToInt32(name.Substring(index+1));       //转化成数字是为了验证格式的合法性
                }
                else
                {
                    // A non-numeric remainder, such as "Dabc", returns null before the list is
                    // searched.
                    target = Convert.ToInt32(name.Substring(Coil.Length));
                }
            }
            catch
            {
                return null;
            }


            //Look for comment space (format: D100~D109)
            for (int i = 0; i < CommentArray.Count; i++)
            {
                TComment tmp = CommentArray[i];
                // The first hit in list order wins, so an exact name beats a covering range only
                // if it comes earlier in the list.
                if (tmp.Name == name)      //Found, return
                {
                    return tmp;
                }

                //Comment space may start from the same coil
                if (tmp.Name.StartsWith(Coil, StringComparison.Ordinal))
                {
                    //It's a comment space
                    if (tmp.Name.IndexOf("~") != -1)
                    {
                        try
                        {
                            int index = tmp.Name.IndexOf('~');
                            string[] device = new string[2];
                            device[0] = tmp.Name.Substring(0, index);           //start comment space
                            device[1] = tmp.Name.Substring(index + 1);          //end comment space

                            // A range is compared only when it and the target are both bit names
                            // or both word names. Example: D105 against D100~D109 gives start 100
                            // and end 109 and matches; X11.5 against X10.0~X12.7 compares 11 with
                            // 10 and 12 and matches whatever the bit.
                            if (isBitDevice && device[0].IndexOf(".") != -1) //要查找的device是按位的,comment的名字也必须是按位的,才会去比较
                            {
                                int indx = device[0].IndexOf('.');
                                start = Convert.ToInt32(device[0].Substring(Coil.Length, indx - Coil.Length));
                                indx = device[1].IndexOf('.');
                                end = Convert.ToInt32(device[1].Substring(Coil.Length, indx - Coil.Length));

                                //The target inside the space of comments
                                if (target >= start && target <= end)
                                {
                                    return tmp;
                                }
                            }
                            else if(!isBitDevice && device[0].IndexOf(".") == -1)
                            {
                                start = Convert.ToInt32(device[0].Substring(Coil.Length));
                                end = Convert.ToInt32(device[1].Substring(Coil.Length));

                                //The target inside the space of comments
                                if (target >= start && target <= end)
                                {
                                    return tmp;
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }

            //Not found
            return null;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public TRegCmtRes()
        {
            if (CommentArray == null)
            {
                CommentArray = new List<TComment>();
            }
        }

        /// <summary>
        /// Remove all comment data
        /// </summary>
        public void Clear()
        {
            CommentArray.Clear();
        }

        public void AddRes(string filename, bool isCusCmt)
        {
            if (File.Exists(filename))
            {
                // Each line holds name, tab, short comment, tab, long comment, and lines starting
                // with ';' are skipped. An empty line, or one with fewer than two tabs, throws
                // inside the try and is dropped silently.
                FileStream file = new FileStream(filename, FileMode.Open, FileAccess.Read);        //Open comment file
                StreamReader reader = new StreamReader(file);                       //Set a reader

                while (!reader.EndOfStream)                                         //EOF?
                {
                    try
                    {
                        string tmp = reader.ReadLine();
                        if (tmp[0] == ';')      //It's comment
                        {
                            continue;
                        }
                        int n = tmp.IndexOf('\t');
                        //Name of | Short comment | Long commment

                        string[] comment = new string[3];
                        comment[0] = tmp.Substring(0, n);
                        comment[1] = tmp.Substring(n + 1);
                        n = comment[1].IndexOf('\t');
                        comment[2] = comment[1].Substring(n + 1);
                        comment[1] = comment[1].Substring(0, n);
                        TComment rComment = new TComment(comment[0]);
                        rComment.isCustomComment = isCusCmt;
                        if (comment.Length >= 2)
                        {
                            rComment.shortComment = comment[1];
                        }
                        if (comment.Length >= 3)
                        {
                            rComment.longComment = comment[2];
                        }
                        // Each custom line is inserted at the front, so custom lines end up in
                        // reverse file order ahead of all built-in entries, which keep file order.
                        if (isCusCmt)
                        {
                            CommentArray.Insert(0, rComment);
                        }
                        else
                        {
                            CommentArray.Add(rComment);
                        }
                    }
                    catch (Exception ex)
                    {
                        
                    }
                }
                reader.Close();
                file.Close();
            }
        }

        /// <summary>
        /// Any custom entry that GetCmt returns for the new name is removed first. Because GetCmt
        /// also matches ranges, adding custom D105 removes a custom D100~D109. A matching built-in
        /// entry stays and is only shadowed when the new entry is custom.
        /// </summary>
        public void AddRes(TComment tComment, bool isCusCmt)
        {
            TComment tmp = GetCmt(tComment.Name);
            if (tmp != null)
            {
                if (tmp.isCustomComment)
                {
                    CommentArray.Remove(tmp);
                }
            }
            if (isCusCmt)
            {
                CommentArray.Insert(0, tComment);
            }
            else
            {
                CommentArray.Add(tComment);
            }
        }

        /// <summary>
        /// The file is overwritten with one tab-separated line per custom entry, in the format
        /// AddRes parses. Reloading reverses their order again, since AddRes inserts each line at
        /// the front.
        /// </summary>
        public void OutputCusRes(string filename)
        {
            using (StreamWriter w = new StreamWriter(filename, false))
            {
                foreach (TComment tmp in CommentArray)
                {
                    try
                    {
                        if (tmp.isCustomComment)
                        {
                            w.WriteLine(tmp.Name + "\t" + tmp.shortComment + "\t" + tmp.longComment);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
}
