/*
 * Orders ListView rows by a number read from one sub-item's text. Compare takes column
 * SortColumn's text from both rows, getAmount turns each into a double, and listViewCompare
 * reduces them to -1, 0 or 1. SortOrder then keeps, negates or zeroes that result, and the
 * defaults are column 0 ascending.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace mlc1
{
    public class mySorter : IComparer
    {
        private int sortColumn;
        private SortOrder sortOrder;
        private Comparer comparer;

        public mySorter()
        {
            sortColumn = 0;
            sortOrder = SortOrder.Ascending;
            comparer = Comparer.Default;
        }

        public int SortColumn
        {
            set
            {
                sortColumn = value;
            }
            get
            {
                return sortColumn;
            }
        }

        public SortOrder SortOrder
        {
            set
            {
                sortOrder = value;
            }
            get
            {
                return sortOrder;
            }
        }

        /// <summary>
        /// Both arguments must be ListViewItems with at least SortColumn+1 sub-items. With
        /// SortOrder.None every pair compares equal.
        /// </summary>
        public int Compare(Object x, Object y)
        {
            int compareResult;
            ListViewItem listviewX, listviewY;
            listviewX = (ListViewItem)x;
            listviewY = (ListViewItem)y;

            compareResult = listViewCompare(listviewX.SubItems[sortColumn].Text, listviewY.SubItems[sortColumn].Text);
            if(SortOrder==SortOrder.Ascending)
            {
                return compareResult;
            }
            else if(SortOrder==SortOrder.Descending)
            {
                return (-compareResult);
            }
            else
            {
                return 0;
            }
        }
        public int listViewCompare(string a, string b)
        {
            double Aa, Bb;
            Aa = getAmount(a);
            Bb = getAmount(b);
            if (Aa > Bb)
            {
                return 1;
            }
            else if (Aa < Bb)
            {
                return -1;
            } 
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Without a dot, only digit characters count and all others are skipped, so signs and
        /// separators are dropped: "1,234" gives 1234, "-7" gives 7, and an empty string gives 0.
        /// </summary>
        public double getAmount(string tmp)
        {
            double amount = 0;
            int i =tmp.IndexOf(".");

            if(i<0)
            { 
                for (int j = 0; j < tmp.Length; j++)
                {
                    try
                    {
                        int num = Convert.ToInt32(tmp[j]);
                        // 48 to 57 are the character codes of '0' to '9', and each digit shifts
                        // the total one decimal place left.
                        if (57 < num || num < 48)
                        {
                            continue;
                        }

                        amount = amount * 10 + (num - 48);
                    }
                    catch (Exception e)
                    {

                    }
                }
            }
            else
            {
                double acc = 0;
                // Only the text before the first dot builds the whole part.
                for(int k = 0; k < i; k++)
                {
                    try
                    {
                        int num = Convert.ToInt32(tmp[k]);
                        if (57 < num || num < 48)
                        {
                            continue;
                        }

                        amount = amount * 10 + (num - 48);
                    }
                    catch (Exception e)
                    {

                    }
                }
                // Each pass repeats the same work: it parses all text after the dot as one number
                // and divides it by 100, so "12.34" gives 12 + 34/100 = 12.34. A failed parse sets
                // acc to 0, and with nothing after the dot the loop never runs.
                for(int l = tmp.Length - 1; l > i; l--)
                {
                    try
                    {
                        if (double.TryParse(tmp.Substring(i + 1), out acc))
                        {
                            acc /= 100;
                        }
                    }
                    catch (Exception e)
                    {

                    }
                }
                amount += acc;
            }
            

            return amount;
        }
        
    }
}
