using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace MLCEdit.Tools
{
	/// <summary>
	/// Class to process TDOSAPP file
	/// </summary>
	public class TDOSAPP_File
	{
        #region TVarCmt
		/// <summary>
		/// Class to keep variable's comment
		/// </summary>
		public class TVarCmt
		{
			int Name1;
			int Name2;
			string Prefix;

			/// <summary>
			/// Parse a strings to varialble
			/// </summary>
			/// <param name="str">The variable string</param>
			/// <param name="pref">prefix of the variable</param>
			/// <param name="n1">first number of the variable</param>
			/// <param name="n2">second number of the variable</param>
			/// <returns></returns>
			bool st2var(string str,out string pref,out int n1,out int n2)
			{
				// Names are upper-cased first, so prefixes and lookups ignore case.
				str = str.ToUpper ();
				if( str.Length >= 2 )
				{

					// The two-letter prefix is chosen when AX, CT or TM appears anywhere in the
					// name, not only at its start.
					if( str.IndexOf("AX") != -1 || str.IndexOf("CT") != -1 || str.IndexOf("TM") != -1 )
					{
						pref = str.Substring (0, 2);
						str = str.Substring (2);
					}
					else
					{
						pref = str.Substring (0, 1);
						str = str.Substring (1);
					}


					try
					{
						int n;
						if( (n = str.IndexOf ('.')) >= 0 )
						{
							// "R12.3" gives prefix R, n1 12 and n2 3; a name with no dot gets n2
							// -1, which Name reads as having no bit part.
							n1 = Convert.ToInt32( str.Substring( 0,n) );
							n2 = Convert.ToInt32( str.Substring( n + 1) );
						}
						else
						{
							n1 = Convert.ToInt32( str );
							n2 = -1;
						}

					}catch{
						n1 = -1;
						n2 = -1;
						return false;
					}
					return true;
				}
				// Names shorter than two characters fail with prefix "" and both numbers -1.
				pref = "";n1 = -1;n2=-1;
				return false;
			}

			/// <summary>
			/// Check if the class store the same variable as the argument.
			/// </summary>
			/// <param name="var">The variable to check</param>
			/// <returns></returns>
			public bool IsName(string var)
			{
				// Throws rather than returning false on a name that cannot be parsed, so
				// FindVarCmt and every caller of it can throw.
				int n1,n2;
				string prefix;
				if( st2var (var, out prefix, out n1, out n2) == false )
					throw new Exception (string.Format ("{0} is not a vaild variable name",var));

				if( prefix == this.Prefix && n1 == Name1 && n2 == Name2 )
					return true;
				else
					return false;
			}
			/// <summary>
			/// Get or set variable name
			/// </summary>
			public string Name
			{
				get
				{
					string str = Prefix;
					// Pads the first number to three digits, so 5 prints as "005" and 1234 prints
					// as "1234".
					if( Name1/100 > 0 )
						str += Convert.ToString (Name1);
					else if( Name1/10 > 0 )
						str += "0" + Convert.ToString (Name1);
					else
						str += "00" + Convert.ToString (Name1);

					if( Name2 < 0 )
						return str;
					else
						return str + "." + Convert.ToString (Name2);
				}
				set
				{
					int Name1,Name2;
					string Prefix;

					// An unparseable value is ignored, leaving the previous fields, or the
					// defaults when called from the constructor.
					if( st2var (value, out Prefix, out Name1, out Name2) == true )
					{
						this.Prefix = Prefix;
						this.Name1 = Name1;
						this.Name2 = Name2;
					}
				}

			}
			/// <summary>
			/// Short comment of the variable
			/// </summary>
			public string ShortCmt="";
			/// <summary>
			/// Long comment of the variable
			/// </summary>
			public string LongCmt="";
			/// <summary>
			/// Constructor of TVarCmt
			/// </summary>
			/// <param name="name">The name of the variable</param>
			public TVarCmt(string name)
			{
				this.Name = name;
			}

		}

        /// <summary>
        /// Comparison rule of variable comments
        /// </summary>
		private class TVarCmtCmp:IComparer<TVarCmt>
		{
			/// <summary>
			/// Orders by the padded name string, so "R010" sorts before "R100" but "R1000" comes
			/// before "R200".
			/// </summary>
			public int Compare(TVarCmt x,TVarCmt y)
			{
				return string.Compare (x.Name,y.Name);
				
			}
		}
        #endregion

        #region Class variables

		/// <summary>
		/// Array for keeping error messages
		/// </summary>
		string[] lErrMsg;
		/// <summary>
		/// List for keeping variable's comments
		/// </summary>
		public List<TVarCmt> lVarCmt;

        /// <summary>
        /// Search variable comment
        /// </summary>
        /// <param name="var">The variable</param>
        /// <returns>The index of comment in the list</returns>
		int FindVarCmt(string var)
		{
			// Linear search that parses var again for each entry; the first match wins.
			for( int i=0;i < lVarCmt.Count;i++ )
			{
				if( lVarCmt[i].IsName (var) == true )
					return i;
			}
			return -1;
		}

        /// <summary>
        /// Set error message
        /// </summary>
        /// <param name="errno">The error number</param>
        /// <param name="errmsg">The error message</param>
        public void SetErrMsg(short errno,string errmsg)
		{
			// Codes 20001 to 20160 map to slots 0 to 159 of lErrMsg.
			if( errno >= 20001 && errno <=20160 )
			{
				lErrMsg[errno-20001] = errmsg;
			}
			else
				throw new Exception ("SetErrMsg: Wrong error number");
			
		}

        /// <summary>
        /// Get Error Message
        /// </summary>
        /// <param name="errno">The error number</param>
        /// <returns>Error Message</returns>
		public string GetErrMsg(short errno)
		{
			if( errno >= 20001 && errno <=20160 )
				return lErrMsg[errno-20001];
			else
				throw new Exception ("SetErrMsg: Wrong error number");
				
		}
		/// <summary>
		/// Set variable's comment
		/// </summary>
		/// <param name="var">The variable</param>
		/// <param name="shortcmt">The short comment</param>
		/// <param name="longcmt">The long comment</param>
		public void SetVarCmt(string var,string shortcmt,string longcmt)
		{
			int idx = FindVarCmt (var);
			if (shortcmt == null)
				shortcmt = "";
			if (longcmt == null)
				longcmt = "";

			// Empty short and long comments together mean "no comment": nothing is added, and an
			// existing entry is removed.
			if( idx == -1 )
			{
				if( shortcmt != "" || longcmt != "" )
				{
					TVarCmt ins = new TVarCmt (var);
					ins.ShortCmt = shortcmt;
					ins.LongCmt = longcmt;
					lVarCmt.Add (ins);
				}
			}
			else
			{
				if( shortcmt != "" || longcmt != "" )
				{
					lVarCmt[idx].ShortCmt = shortcmt;
					lVarCmt[idx].LongCmt = longcmt;
				}
				else
					lVarCmt.RemoveAt (idx);
			}
		}

        /// <summary>
        /// Get variable's comment
        /// </summary>
        /// <param name="var">The variable</param>
        /// <param name="shortcmt">The short comment</param>
        /// <param name="longcmt">The long comment</param>
        /// <returns>true if comment founded</returns>
		public bool GetVarCmt(string var,out string shortcmt,out string longcmt)
		{
			int idx = FindVarCmt (var);
			if( idx == -1 )
			{
				shortcmt = "";
				longcmt = "";
				return false;
			}
			else
			{
				shortcmt = lVarCmt[idx].ShortCmt;
				longcmt = lVarCmt[idx].LongCmt;
				return true;
			}

		}

        /// <summary>
        /// Delete certain variable's comment
        /// </summary>
        /// <param name="var">The variable</param>
		public void DelVarCmt(string var)
		{
			int idx = FindVarCmt (var);
			if( idx != -1 )
				lVarCmt.RemoveAt (idx);
		}

        /// <summary>
        /// Parse the command in each line
        /// </summary>
        /// <param name="str">The string in a line</param>
        /// <returns>Each field are returned by list</returns>
		static private List<string> readline(string str)
		{
			int i;
			List<string> l = new List<string> ();
			for( i= 0;i< str.Length;i++ )
				if( str[i] != ' ' && str[i] != '\t' )
					break;
			str = str.Substring (i);
			while( str.Length > 0 )
			{
				if( str[0] == 34 ) // 34 is "
				{
					for( i= 1;i< str.Length;i++ )
						if( str[i] == 34 )
							break;
					// For an unclosed quote i equals str.Length, so the field is all the text
					// after the quote.
					l.Add (str.Substring (1, i - 1));
					if( i < str.Length )
						str = str.Substring (i + 1);
					else
						str = str.Substring (i);
				}
				else
				{
					for( i= 1;i< str.Length;i++ )
					{
						if( str[i] == ' ' || str[i] == '\t' || str[i] == '=' )
							break;
					}
					l.Add (str.Substring (0, i));
					str = str.Substring (i);
				}

				for( i= 0;i< str.Length;i++ )
				{
					if( str[i] != ' ' && str[i] != '\t' && str[i] != '=' )
						break;
				}
				str = str.Substring (i);
			}
			return l;
		}


        /// <summary>
        /// Load a TDOSAPP file, use this function to reset class
        /// </summary>
        /// <param name="filename">The TDOSAPP filename</param>
        /// <param name="enc">The encoding of the file</param>
		public void Load(string filename,System.Text.Encoding enc)
		{
			System.IO.FileStream f;
			StreamReader fp;
			try
			{
				f = new FileStream (filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				fp = new StreamReader( f,enc);
			}
			catch
			{
				throw new Exception ("Unable to open file " + filename);
			}

			Array.Clear (lErrMsg, 0, lErrMsg.Length);
			lVarCmt.Clear ();

			int lineno=0;//Keeping the number of the line being read
			try
			{
				while( fp.EndOfStream == false )
				{
					lineno++;
					string line = fp.ReadLine();
					// Lines starting with // are skipped in both sections.
					if( line.Length >= 2 && line[0] == '/' &&  line[1] == '/' )
						continue;

					// Everything before [MLCMapTable] must be "number message" pairs; everything
					// after it is comment entries.
					if( line.Length >= 13 && line.Substring (0, 13).ToLower () == "[mlcmaptable]" )
						break;

					List<string> l = readline (line);
					if( l.Count == 2 )
					{
						try
						{
							// Removes the "1;MSG=" prefix that Save writes, so a save and load
							// round trip keeps the message text.
							SetErrMsg (Convert.ToInt16 (l[0]), l[1].Replace ("1;MSG=", ""));
						}
						catch
						{
							// Any conversion or range failure, including a number outside the
							// short range, is reported as this syntax error.
							throw new Exception ("syntax error: field 1 must be a integer between 20001 to 20160");
						}

					}
					else if( l.Count == 0 )
						continue;
						
					else
						throw new Exception ("syntax error: the fields for error message must be 2");
					
				}

				while( fp.EndOfStream == false )
				{
					lineno++;
					string line = fp.ReadLine();
					if( line.Length >= 2 && line[0] == '/' &&  line[1] == '/' )
						continue;

					List<string> l = readline (line);
					if( l.Count == 3 )
						SetVarCmt (l[0], l[1], l[2]);
					else if( l.Count == 2 )
						SetVarCmt (l[0], l[1], "");
					else if( l.Count == 0 ||  l.Count == 1)
						continue;
					else
						throw new Exception ("syntax error: the fields for comment must be lesser equal then 3");
						
				}
			}
			catch(IOException e)
			{
				try
				{ 
					fp.Close ();
					f.Close();
				}
				catch{}
				// The IO error and line number replace the original exception, so its stack trace
				// is lost.
				throw new Exception (System.IO.Path.GetFileName( filename )+ " line " + Convert.ToString(lineno) + " IO error: " + e.Message );
			}
			catch(Exception e)
			{
				try
				{ 
					fp.Close ();
					f.Close();
				}
				catch{}
				throw new Exception (System.IO.Path.GetFileName( filename )+ " line " + Convert.ToString(lineno) + e.Message );
			}
			finally
			{
				try
				{ 
					fp.Close ();
					f.Close();
				}
				catch{}
			}
		}
		/// <summary>
		/// Save the file
		/// </summary>
		/// <param name="filename">The TDOSAPP filename</param>
		/// <param name="enc">The encoding</param>
        /// <returns>The warning message that been truncated</returns>
		public string Save(string filename,System.Text.Encoding enc)
		{
			System.IO.StreamWriter fp = new StreamWriter( filename,false,enc);
			string strMsg="";
			try
			{

				// Writes 160 slots as 10 groups of 16; a group is written only when one of its
				// slots has text, and then all 16 slots are written, e.g. group 2 covers codes
				// 20033 to 20048.
				for( short j = 0;j < 10;j++ )
				{
					bool msg = false;
					short n = (short)(j*16);
					for( short i = n;i < n + 16;i++ )
					{
						if( lErrMsg[i] != "" && lErrMsg[i] != null )
						{
							msg = true;
							break;
						}
					}
					if( msg == true )
					{
						fp.WriteLine ("// MLC register number {0}",Convert.ToString (40 + j));
						for( short i = n;i < n + 16;i++ )
						{
							string s = string.Format ("{0} = \"1;MSG={1}\"",Convert.ToString(i + 20001),lErrMsg[i]);

							if( enc == System.Text.Encoding.GetEncoding ("big5") )
								s =  Strings.StrConv (s, Microsoft.VisualBasic.VbStrConv.TraditionalChinese, 0x409);
							else if( enc == System.Text.Encoding.GetEncoding ("gb2312") )
								s = Strings.StrConv (s, Microsoft.VisualBasic.VbStrConv.SimplifiedChinese, 0x804);//convert RC lang.	

							fp.WriteLine(s);
						}
					}
				}
				if( lVarCmt.Count > 0 )
				{
					fp.WriteLine();
					fp.WriteLine ("[MLCMapTable]");
					TVarCmtCmp cmp = new TDOSAPP_File.TVarCmtCmp ();
					// Sorts lVarCmt in place, so the caller's list order changes after a save.
					lVarCmt.Sort (cmp);
					foreach(TVarCmt s in lVarCmt)
					{
						string name = s.Name;
						string shortcmt = s.ShortCmt;
						string longcmt = s.LongCmt;
						// Cuts the short comment to 6 characters and the long comment to 70; each
						// cut adds one line to the returned warning text.
						if( shortcmt.Length > 6 )
						{
							if( strMsg != "" )
								strMsg += '\n';
							strMsg += string.Format("The short comment of {0} is truncated to 6 characters.",s.Name);
							shortcmt = shortcmt.Substring (0, 6);
						}
						if( longcmt.Length > 70 )
						{
							if( strMsg != "" )
								strMsg += '\n';
							strMsg += string.Format("The short comment of {0} is truncated to 70 bytes.",s.Name);
							longcmt = longcmt.Substring (0, 70);
						}
						// Converts between Chinese scripts to match the target encoding before the
						// text is written.
						if( enc == System.Text.Encoding.GetEncoding ("big5") )
						{
							shortcmt =  Strings.StrConv (shortcmt, Microsoft.VisualBasic.VbStrConv.TraditionalChinese, 0x409);
							longcmt =  Strings.StrConv (longcmt, Microsoft.VisualBasic.VbStrConv.TraditionalChinese, 0x409);
						}
						else if( enc == System.Text.Encoding.GetEncoding ("gb2312") )
						{
							shortcmt = Strings.StrConv (shortcmt, Microsoft.VisualBasic.VbStrConv.SimplifiedChinese, 0x804);//convert RC lang.	
							longcmt = Strings.StrConv (longcmt, Microsoft.VisualBasic.VbStrConv.SimplifiedChinese, 0x804);//convert RC lang.	
						}
						shortcmt = string.Format ("\"{0}\"",shortcmt);
						longcmt = string.Format ("\"{0}\"",longcmt);
						// Pads the name and the short comment to 8 columns; quotes are added after
						// truncation, so the 6 and 70 limits exclude them.
						fp.WriteLine ("{0,-8} {1,-8} {2}",name,shortcmt,longcmt);
					}
				}
			}
			catch(Exception e)
			{
				fp.Close ();
				throw e;
			}
			fp.Close ();
			return strMsg;

		}

        #endregion

        /// <summary>
        /// Constructor of TDOSAPP_File class
        /// </summary>
		public TDOSAPP_File()
		{
			// Holds 160 slots, one for each code from 20001 to 20160; unset slots stay null.
			lErrMsg = new string[160];
			lVarCmt = new List<TVarCmt> ();
		}
        /// <summary>
        /// Constructor of TDOSAPP_File class
        /// </summary>
        /// <param name="filename">The TDOSAPP file</param>
        /// <param name="enc">The encoding of the file</param>
		public TDOSAPP_File(string filename,System.Text.Encoding enc):
			this ()
		{
			Load (filename, enc);
		}
	}
}
