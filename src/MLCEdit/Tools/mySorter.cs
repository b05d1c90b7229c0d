/*
 * ListView column sorter: Compare reads the text of one subitem from each item, reduces both to a
 * number with getAmount, and orders by that number. It reverses the order for Descending and
 * treats all items as equal when the order is None. SortColumn and SortOrder are set by the caller
 * before a sort and keep their values from then on.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace MLCEdit.Tools
{
	public class mySorter:IComparer 
	{ 
		private Comparer comparer; 
		private int sortColumn; 
		private System.Windows.Forms.SortOrder sortOrder; 
		public mySorter() 
		{ 
			sortColumn = 0;
			sortOrder = System.Windows.Forms.SortOrder.Ascending; 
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
 
		public System.Windows.Forms.SortOrder SortOrder 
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

		public int Compare(object x, object y) 
		{ 
			int compareResult;
			ListViewItem x1 = (ListViewItem)x; 
			ListViewItem y1 = (ListViewItem)y; 

            // Both items must have a subitem at sortColumn, else indexing throws.
            compareResult = listViewCompare(x1.SubItems[sortColumn].Text, y1.SubItems[sortColumn].Text);

            if (SortOrder == System.Windows.Forms.SortOrder.Ascending) 
			{ 
				return compareResult; 
			} 
			else if (SortOrder == System.Windows.Forms.SortOrder.Descending) 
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


            double numa = getAmount(a);
            double numb = getAmount(b);


            // Equal amounts return 0 even when the texts differ, e.g. "X12" and "Y12".
            if (numa > numb)
            {
                return 1;
            }
            else if (numa < numb)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
		/// <summary>
		/// Characters with codes above 57 (letters) are skipped and each remaining one is taken as
		/// a decimal digit, so "X12" gives 12.
		/// </summary>
		public double getAmount( string tmp )
		{
			double num = 0 ;
            int orgDot = tmp.IndexOf(".");
            int ascii;
            if ( orgDot < 0)    //bit欄位沒有"." 
            {
                for ( int i = 0 ; i < tmp.Length ; i++ )
                {
                    try
                    {
                        ascii = Convert.ToInt32(tmp[i]);
                        if (ascii > 57)
                            continue;
                        num = num*10 + (ascii - 48);
                    }
                    catch ( Exception ) //when char is not a number
                    {
                    }
                }

            }
            else   //bit欄位有"." 
            {
                double numf = 0; 
                for (int i = 0; i < orgDot; i++) //浮點數的整數部份
                {
                    try
                    {
                        ascii = Convert.ToInt32(tmp[i]);
                        if (ascii > 57)
                            continue;
                        num = num*10 + (ascii - 48);
                    }
                    catch
                    {
                    }

                }

                // The fraction is the whole text after the dot parsed as a number and divided by
                // 100, so "R10.5" gives 10.05 and "R10.15" gives 10.15; if it doesn't parse,
                // TryParse leaves 0. Each pass of the loop computes the same value.
                for (int i = tmp.Length-1 ; i > orgDot; i--) //浮點數的小數部份
                {
                    try
                    {
                        if(Double.TryParse(tmp.Substring(orgDot+1), out numf))
                            numf = numf/100;
                    }
                    catch
                    {
                    }
                }
                num = num + numf;
            }


			return num ;
		}           
	}
}
