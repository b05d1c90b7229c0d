/*
 * Lets the user pick a ladder instruction to place, then keeps the cell-comment lists in step with
 * the ladder rows. Each palette Click handler stores a numeric instruction code in m_OpMode and
 * writes an operand template to statusLabel2. spdHotKey does the same from a keyboard item number:
 * the selected tab of tabControl1 picks the group, and it also checks the matching button, so its
 * codes and texts must match the handlers. The cell-comment part reads each row's PlcBuf, where a
 * column holds four bytes and a BiCell instruction spans eight. DeleteCellCommentOnCursor removes
 * operand names at a one-based position from CellComment, while AddCellCommentToList gathers name
 * and comment entries into a list.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing; 
using System.Drawing.Imaging; 
using System.Drawing.Drawing2D;

using Syntec.OpenCNC;
using MLCEdit.Tools;

namespace MLCEdit
{
	/// <summary>
	/// Description of MainForm.
	/// </summary>
	public partial class mainForm : Form
	{
		/// <summary>
		/// Each palette handler writes the same pair of values as the spdHotKey case for that
		/// button, so a change to a code or a template must be made in both places, or mouse and
		/// hotkey will pick different instructions.
		/// </summary>
		private void spd4_1Click(Object Sender, EventArgs e)
		{
			// The comparison codes come in two runs of three: 94, 98 and 102 for the R** R**
			// forms, and 106, 108 and 110 for the #** R** forms.
			m_OpMode = 94;
			statusLabel2.Text = "CMP > R** R**";
		}
		
		private void spd4_2Click(Object Sender, EventArgs e)
		{
			m_OpMode = 98;
			statusLabel2.Text = "CMP < R** R**";
		}
		
		private void spd4_3Click(Object Sender, EventArgs e)
		{
			m_OpMode = 102;
			statusLabel2.Text = "CMP = R** R**";
		}
		
		private void spd4_4Click(Object Sender, EventArgs e)
		{
			m_OpMode = 106;
			statusLabel2.Text = "CMP > #** R**";
		}
		
		private void spd4_5Click(Object Sender, EventArgs e)
		{
			m_OpMode = 108;
			statusLabel2.Text = "CMP < #** R**";
		}
		
		private void spd4_6Click(Object Sender, EventArgs e)
		{
			m_OpMode = 110;
			statusLabel2.Text = "CMP = #** R**";
		}
		
		/// <summary>
		/// Each group's _0 handler puts m_OpMode back to 0 and shows "Obj: 0000". It does not
		/// change m_LadderView.isEscState, which only spdHotKey clears.
		/// </summary>
		private void spd5_0Click(Object Sender, EventArgs e)
		{
			m_OpMode = 0;
			statusLabel2.Text = "Obj: 0000";
		}
		
		private void spd5_1Click(Object Sender, EventArgs e)
		{
			m_OpMode = 112;
			statusLabel2.Text = "MOV #** R**";
		}
		
		private void spd5_2Click(Object Sender, EventArgs e)
		{
			m_OpMode = 114;
			statusLabel2.Text = "MOV R** R**";
		}
		
		private void spd6_0Click(Object Sender, EventArgs e)
		{
			m_OpMode = 0;
			statusLabel2.Text = "Obj: 0000";
		}
		
		private void spd6_1Click(Object Sender, EventArgs e)
		{
			// In the logic group each #** form is 6 above its R** form: AND is 129 and 135, OR is
			// 147 and 153, XOR is 165 and 171.
			m_OpMode = 129;
			statusLabel2.Text = "AND R** R**";
		}
		
		private void spd6_2Click(Object Sender, EventArgs e)
		{
			m_OpMode = 135;
			statusLabel2.Text = "AND #** R**";
		}
		
		private void spd6_3Click(Object Sender, EventArgs e)
		{
			m_OpMode = 147;
			statusLabel2.Text = "OR R** R**";
		}
		
		private void spd6_4Click(Object Sender, EventArgs e)
		{
			m_OpMode = 153;
			statusLabel2.Text = "OR #** R**";
		}
		
		private void spd6_5Click(Object Sender, EventArgs e)
		{
			m_OpMode = 165;
			statusLabel2.Text = "XOR R** R**";
		}
		
		private void spd6_6Click(Object Sender, EventArgs e)
		{
			m_OpMode = 171;
			statusLabel2.Text = "XOR #** R**";
		}
		
		private void spd7_0Click(Object Sender, EventArgs e)
		{
			m_OpMode = 0;
			statusLabel2.Text = "Obj: 0000";
		}
		
		private void spd7_1Click(Object Sender, EventArgs e)
		{
			// The timer codes with #** run 195 to 197 for .01, .1 and 1 msec, and the R** forms
			// run 226 to 228 in the same order.
			m_OpMode = 195;
			statusLabel2.Text = "TIM .01msec T** #**";
		}
		
		private void spd7_2Click(Object Sender, EventArgs e)
		{
			m_OpMode = 196;
			statusLabel2.Text = "TIM .1msec T** #**";
		}
		
		private void spd7_3Click(Object Sender, EventArgs e)
		{
			m_OpMode = 197;
			statusLabel2.Text = "TIM 1msec T** #**";
		}
		
		private void spd7_4Click(Object Sender, EventArgs e)
		{
			m_OpMode = 226;
			statusLabel2.Text = "TIM .01msec T** R**";
		}
		
		private void spd7_5Click(Object Sender, EventArgs e)
		{
			m_OpMode = 227;
			statusLabel2.Text = "TIM .1msec T** R**";
		}
		
		private void spd7_6Click(Object Sender, EventArgs e)
		{
			m_OpMode = 228;
			statusLabel2.Text = "TIM 1msec T** R**";
		}
		
		/// <summary>
		/// The .001msec forms fall outside both runs: 194 for #** and 231 for R**. On the timer tab
		/// spdHotKey gives them items 1 and 5.
		/// </summary>
		private void spd7_8Click(Object Sender, EventArgs e)
		{
			m_OpMode = 194;
			statusLabel2.Text = "TIM .001msec T** #**";	
		}

		private void spd7_7Click(Object Sender, EventArgs e)
		{
			m_OpMode = 231;
			statusLabel2.Text = "TIM .001msec T** R**";
		}
		
		private void spd8_0Click(Object Sender, EventArgs e)
		{
			m_OpMode = 0;
			statusLabel2.Text = "Obj: 0000";
		}
		
		private void spd8_1Click(Object Sender, EventArgs e)
		{
			// The counter codes are 198, 199, 201, 224 and 225 for the #** forms, then 229, 230,
			// 233 and 234 for the R** forms; they are not one contiguous range.
			m_OpMode = 198;
			statusLabel2.Text = "CNT UP C** #**";
		}
		
		private void spd8_2Click(Object Sender, EventArgs e)
		{
			m_OpMode = 199;
			statusLabel2.Text = "CNT DOWN C** #**";
		}
		
		private void spd8_3Click(Object Sender, EventArgs e)
		{
			m_OpMode = 201;
			statusLabel2.Text = "CNT REST C** #**";
		}
		
		private void spd8_4Click(Object Sender, EventArgs e)
		{
			m_OpMode = 224;
			statusLabel2.Text = "CNT RING_UP C** #**";
		}
		
		private void spd8_5Click(Object Sender, EventArgs e)
		{
			m_OpMode = 225;
			statusLabel2.Text = "CNT RING_DOWN C** #**";
		}
		
		private void spd8_6Click(Object Sender, EventArgs e)
		{
			m_OpMode = 229;
			statusLabel2.Text = "CNT UP C** R**";
		}
		
		private void spd8_7Click(Object Sender, EventArgs e)
		{
			m_OpMode = 230;
			statusLabel2.Text = "CNT DOWN C** R**";
		}
		
		private void spd8_8Click(Object Sender, EventArgs e)
		{
			m_OpMode = 233;
			statusLabel2.Text = "CNT RING_UP C** R**";
		}
		
		private void spd8_9Click(Object Sender, EventArgs e)
		{
			m_OpMode = 234;
			statusLabel2.Text = "CNT RING_DOWN C** R**";
		}
		
		private void spd9_0Click(Object Sender, EventArgs e)
		{
			m_OpMode = 0;
			statusLabel2.Text = "Obj: 0000";
		}
		
		private void spd9_1Click(Object Sender, EventArgs e)
		{
			m_OpMode = 203;
			statusLabel2.Text = "- JSR -";
		}
		
		private void spd9_2Click(Object Sender, EventArgs e)
		{
			m_OpMode = 207;
			statusLabel2.Text = "- END -";
		}

		private void spd9_3Click(Object Sender, EventArgs e)
		{
			// FastEND uses code 253, far from JSR (203) and END (207).
			m_OpMode = 253;
			statusLabel2.Text = "-] FastEND [-";	
		}

		private void spd10_0Click(Object Sender, EventArgs e)
		{
			m_OpMode = 0;
			statusLabel2.Text = "Obj: 0000";
		}
		
		private void spd10_1Click(Object Sender, EventArgs e)
		{
			m_OpMode = 176;
			statusLabel2.Text = "ROT R** R**";
		}
		
		private void spd10_2Click(Object Sender, EventArgs e)
		{
			m_OpMode = 184;
			statusLabel2.Text = "Run Ax** #**";
		}
		
		private void spd10_3Click(Object Sender, EventArgs e)
		{
			m_OpMode = 185;
			statusLabel2.Text = "Run Ax** R**";
		}
		
		private void spd10_4Click(Object Sender, EventArgs e)
		{
			m_OpMode = 187;
			statusLabel2.Text = "Stop Ax**";
		}
		
		private void spd10_5Click(Object Sender, EventArgs e)
		{
			m_OpMode = 188;
			statusLabel2.Text = "MoveTo Ax** R**";
		}
		
		private void spd10_6Click(Object Sender, EventArgs e)
		{
			m_OpMode = 189;
			statusLabel2.Text = "KeyScan KS** R**";
		}
		
		private void spd10_7Click(Object Sender, EventArgs e)
		{
			m_OpMode = 190;
			statusLabel2.Text = "Teach Fs** R**";
		}
		
		private void spd10_8Click(Object Sender, EventArgs e)
		{
			// The External Function code 215 sits just before the RS232 group, which starts at
			// 216.
			m_OpMode = 215;
			statusLabel2.Text = "External Function** BaseR**";
		}
		
		private void spd11_0Click(Object Sender, EventArgs e)
		{
			m_OpMode = 0;
			statusLabel2.Text = "Obj: 0000";
		}
		
		private void spd11_1Click(Object Sender, EventArgs e)
		{
			m_OpMode = 216;
			statusLabel2.Text = "RS232 RS** R**";
		}
		
		private void spd11_2Click(Object Sender, EventArgs e)
		{
			m_OpMode = 217;
			statusLabel2.Text = "ASC=>R SrcR** DesR**";
		}
		
		private void spd11_3Click(Object Sender, EventArgs e)
		{
			m_OpMode = 218;
			statusLabel2.Text = "R=>ASC SrcR** DesR**";
		}
		
		private void spd11_4Click(Object Sender, EventArgs e)
		{
			m_OpMode = 219;
			statusLabel2.Text = "Pchar #** DesR**";
		}
		
		private void spd11_5Click(Object Sender, EventArgs e)
		{
			m_OpMode = 220;
			statusLabel2.Text = "Gchar SrcR** DesR**";
		}
		
		private void spd11_6Click(Object Sender, EventArgs e)
		{
			m_OpMode = 221;
			statusLabel2.Text = "Hex => Dec SrcR** DesR**";
		}
		
		private void spd11_7Click(Object sender, EventArgs e)
		{
			// These MODBUS-style templates carry three or four operands, unlike the two-operand
			// templates elsewhere. The template text is all the status bar gets; the operand count
			// is not stored anywhere.
			m_OpMode = 222;
			statusLabel2.Text = "MODR StartR** RetR** Station** Len**";
		}
		
		private void spd11_8Click(Object sender, EventArgs e)
		{
			m_OpMode = 223;
			statusLabel2.Text = "MODW AddrR** DataR** Station**";
		}

		private void spd11_9Click(Object sender, EventArgs e)
		{
			m_OpMode = 235;
			statusLabel2.Text = "MODRS SourceR** RetR** SourceLen**";
		}

		private void spd11_10Click(Object sender, EventArgs e)
		{
			m_OpMode = 236;
			statusLabel2.Text = "SRI SourceR** ReturnR** SourceLength**";
		}

		private void spd12_0Click(Object Sender, EventArgs e)
		{
			m_OpMode = 0;
			statusLabel2.Text = "Obj: 0000";
		}
		
		private void spd12_1Click(Object sender, EventArgs e)
		{
			m_OpMode = 240;
			statusLabel2.Text = "Backgnd Run";
		}
		
		private void spd12_2Click(Object sender, EventArgs e)
		{
			m_OpMode = 241;
			statusLabel2.Text = "Backgnd Stop";
		}

		/// <summary>
		/// Selects a toolbar item from a hotkey. The tab currently shown picks the group, and item
		/// picks the button inside it, so the same hotkey gives a different instruction on each tab.
		/// An item with no case on that tab leaves m_OpMode and the status text as they were.
		/// </summary>
		private void spdHotKey(int item)
		{
			// Tab indexes 0 to 11 map to the groups spd1 to spd12. Any other index, including -1
			// when no tab is selected, matches no case and changes nothing in the switch.
			switch ( tabControl1.SelectedIndex )
			{
				case 0: 
					switch ( item )
					{
						// Besides setting the mode, this case checks the toolbar button, so the
						// palette shows the same choice as a mouse click would.
						case 1: spd1_1.Checked = true; m_OpMode = 1;	//ü□ contact *接點*
								statusLabel2.Text = "Obj: -|  |-";
								break;
						case 2: spd1_2.Checked = true; m_OpMode = 3;	//ü□ notcontact *反接點*
								statusLabel2.Text = "Obj: -| / |-";
								break;
						case 3: spd1_3.Checked = true; m_OpMode = 9;	//ü□ posedgecontact *正緣接點*
								statusLabel2.Text = "Obj: -|T |-";
								break;
						case 4: spd1_4.Checked = true; m_OpMode = 10;	//ü□ negedgecontact *負緣接點*
								statusLabel2.Text = "Obj: -|T/ |-";
								break;
						case 5: spd1_5.Checked = true; m_OpMode = 11;	//ü□ poscntct *正緣接點2*
								statusLabel2.Text = "Obj: -|C |-";
								break;
						case 6: spd1_6.Checked = true; m_OpMode = 12;	//ü□ negcntct *負緣接點*
								statusLabel2.Text = "Obj: -|C/ |-";
								break;
						// Here m_OpMode comes from an enum value cast to byte, not from a literal
						// like the other cases. A change to that enum member changes this code
						// too.
						case 7: spd1_7.Checked = true; m_OpMode = (byte)DecodeType.ADDR_BLANK_P_CELL;	//ü□ hseg
								statusLabel2.Text = "Obj: ----";
								break;
						case 8: spd1_8.Checked = true; m_OpMode = 255;	//ü□ null
								statusLabel2.Text = "Obj: |";
								break;
					}
					break;
				case 1: 
					switch ( item )
					{
						case 1: spd2_1.Checked = true; m_OpMode = 14;	//ü□ coil *線圈 一般*
								statusLabel2.Text = "Obj: -(  )";
								break;
						case 2: spd2_2.Checked = true; m_OpMode = 16;	//ü□ not coil *線圈 反*
								statusLabel2.Text = "Obj: -( /)";
								break;
						case 3: spd2_3.Checked = true; m_OpMode = 5;	//ü□ up coil *線圈 正緣*
								statusLabel2.Text = "Obj: -( ^)";
								break;
						case 4: spd2_4.Checked = true; m_OpMode = 7;	//ü□ dn coil *線圈 負緣*
								statusLabel2.Text = "Obj: -( v)";
								break;
						case 5: spd2_5.Checked = true; m_OpMode = 18;	//ü□ cntupcoil *線圈 上升緣 *
								statusLabel2.Text = "Obj: -( L)";
								break;
						case 6: spd2_6.Checked = true; m_OpMode = 20;	//ü□ cntdncoil *線圈 下降緣 *
								statusLabel2.Text = "Obj: -(UL)";
								break;
					}
					break;
				case 2: 
					switch ( item )
					{
						// In the arithmetic group each #** form is 6 above its R** form: ADD is 33
						// and 39, SUB 51 and 57, MUL 69 and 75, DIV 87 and 93.
						case 1: spd3_1.Checked = true; m_OpMode = 33;
								statusLabel2.Text = "ADD R** R**";
								break;
						case 2: spd3_2.Checked = true; m_OpMode = 39;
								statusLabel2.Text = "ADD #** R**";
								break;
						case 3: spd3_3.Checked = true; m_OpMode = 51;
								statusLabel2.Text = "SUB R** R**";
								break;
						case 4: spd3_4.Checked = true; m_OpMode = 57;
								statusLabel2.Text = "SUB #** R**";
								break;
						case 5: spd3_5.Checked = true; m_OpMode = 69;
								statusLabel2.Text = "MUL R** R**";
								break;
						case 6: spd3_6.Checked = true; m_OpMode = 75;
								statusLabel2.Text = "MUL #** R**";
								break;
						case 7: spd3_7.Checked = true; m_OpMode = 87;
								statusLabel2.Text = "DIV R** R**";
								break;
						case 8: spd3_8.Checked = true; m_OpMode = 93;
								statusLabel2.Text = "DIV #** R**";
								break;
					}
					break;
				case 3: 
					switch ( item )
					{
						// These six cases repeat spd4_1Click to spd4_6Click exactly and also check
						// the button.
						case 1: spd4_1.Checked = true; m_OpMode = 94;
								statusLabel2.Text = "CMP > R** R**";
								break;
						case 2: spd4_2.Checked = true; m_OpMode = 98;
								statusLabel2.Text = "CMP < R** R**";
								break;
						case 3: spd4_3.Checked = true; m_OpMode = 102;
								statusLabel2.Text = "CMP = R** R**";
								break;
						case 4: spd4_4.Checked = true; m_OpMode = 106;
								statusLabel2.Text = "CMP > #** R**";
								break;
						case 5: spd4_5.Checked = true; m_OpMode = 108;
								statusLabel2.Text = "CMP < #** R**";
								break;
						case 6: spd4_6.Checked = true; m_OpMode = 110;
								statusLabel2.Text = "CMP = #** R**";
								break;
					}
					break;
				case 4: 
					switch ( item )
					{
						case 1: spd5_1.Checked = true; m_OpMode = 112;
								statusLabel2.Text = "MOV #** R**";
								break;
						case 2: spd5_2.Checked = true; m_OpMode = 114;
								statusLabel2.Text = "MOV R** R**";
								break;
					}
					break;
				case 5: 
					switch ( item )
					{
						case 1: spd6_1.Checked = true; m_OpMode = 129;
								statusLabel2.Text = "AND R** R**";
								break;
						case 2: spd6_2.Checked = true; m_OpMode = 135;
								statusLabel2.Text = "AND #** R**";
								break;
						case 3: spd6_3.Checked = true; m_OpMode = 147;
								statusLabel2.Text = "OR R** R**";
								break;
						case 4: spd6_4.Checked = true; m_OpMode = 153;
								statusLabel2.Text = "OR #** R**";
								break;
						case 5: spd6_5.Checked = true; m_OpMode = 165;
								statusLabel2.Text = "XOR R** R**";
								break;
						case 6: spd6_6.Checked = true; m_OpMode = 171;
								statusLabel2.Text = "XOR #** R**";
								break;
					}
					break;
				case 6: 
					switch ( item )
					{ 
						// On this tab the hotkey order differs from the button names. Item 1 picks
						// spd7_8 (.001msec with a constant), and item 5 picks spd7_7 (.001msec
						// with a register), so that the four constant forms come first and the
						// four register forms follow.
						case 1: spd7_8.Checked = true; m_OpMode = 194;
								// This case checks spd7_8, not spd7_1, so the item number and the
								// button suffix differ from here to item 5.
								statusLabel2.Text = "TIM .001msec T** #**";
								break;
						case 2: spd7_1.Checked = true; m_OpMode = 195;
								statusLabel2.Text = "TIM .01msec T** #**";
								break;
						case 3: spd7_2.Checked = true; m_OpMode = 196;
								statusLabel2.Text = "TIM .1msec T** #**";
								break;
						case 4: spd7_3.Checked = true; m_OpMode = 197;
								statusLabel2.Text = "TIM 1msec T** #**";
								break;
						case 5: spd7_7.Checked = true; m_OpMode = 231;
								statusLabel2.Text = "TIM .001msec T** R**";
								break;
						case 6: spd7_4.Checked = true; m_OpMode = 226;
								statusLabel2.Text = "TIM .01msec T** R**";
								break;
						case 7: spd7_5.Checked = true; m_OpMode = 227;
								statusLabel2.Text = "TIM .1msec T** R**";
								break;
						case 8: spd7_6.Checked = true; m_OpMode = 228;
								statusLabel2.Text = "TIM 1msec T** R**";
								break;
					}
					break;
				case 7: 
					switch ( item )
					{
						// Item 9 is the largest item on this tab. Tab 10 is the only one that
						// reaches item 10.
						case 1: spd8_1.Checked = true; m_OpMode = 198;
								statusLabel2.Text = "CNT UP C** #**";
								break;
						case 2: spd8_2.Checked = true; m_OpMode = 199;
								statusLabel2.Text = "CNT DOWN C** #**";
								break;
						case 3: spd8_3.Checked = true; m_OpMode = 201;
								statusLabel2.Text = "CNT REST C** #**";
								break;
						case 4: spd8_4.Checked = true; m_OpMode = 224;
								statusLabel2.Text = "CNT RING_UP C** #**";
								break;
						case 5: spd8_5.Checked = true; m_OpMode = 225;
								statusLabel2.Text = "CNT RING_DOWN C** #**";
								break;
						case 6: spd8_6.Checked = true; m_OpMode = 229;
								statusLabel2.Text = "CNT UP C** R**";
								break;
						case 7: spd8_7.Checked = true; m_OpMode = 230;
								statusLabel2.Text = "CNT DOWN C** R**";
								break;
						case 8: spd8_8.Checked = true; m_OpMode = 233;
								statusLabel2.Text = "CNT RING_UP C** R**";
								break;
						case 9: spd8_9.Checked = true; m_OpMode = 234;
								statusLabel2.Text = "CNT RING_DOWN C** R**";
								break;
					}
					break;
				case 8: 
					switch ( item )
					{
						case 1: spd9_1.Checked = true; m_OpMode = 203;
								statusLabel2.Text = "- JSR -";
								break;
						case 2: spd9_2.Checked = true; m_OpMode = 207;
								statusLabel2.Text = "- END -";
								break;
						case 3: spd9_3.Checked = true; m_OpMode = 253;
								statusLabel2.Text = "-] FastEND [-";
								break;
					}
					break;
				case 9: 
					switch ( item )
					{
						case 1: spd10_1.Checked = true; m_OpMode = 176;
								statusLabel2.Text = "ROT R** R**";
								break;
						case 2: spd10_2.Checked = true; m_OpMode = 184;
								statusLabel2.Text = "Run Ax** #**";
								break;
						case 3: spd10_3.Checked = true; m_OpMode = 185;
								statusLabel2.Text = "Run Ax** R**";
								break;
						case 4: spd10_4.Checked = true; m_OpMode = 187;
								statusLabel2.Text = "Stop Ax**";
								break;
						case 5: spd10_5.Checked = true; m_OpMode = 188;
								statusLabel2.Text = "MoveTo Ax** R**";
								break;
						case 6: spd10_6.Checked = true; m_OpMode = 189;
								statusLabel2.Text = "KeyScan KS** R**";
								break;
						case 7: spd10_7.Checked = true; m_OpMode = 190;
								statusLabel2.Text = "Teach Fs** R**";
								break;
						case 8: spd10_8.Checked = true; m_OpMode = 215;
								statusLabel2.Text = "External Function** BaseR**";
								break;
					}
					break;
				// Items 7 to 10 on this tab set codes 222, 223, 235 and 236, so the codes are not
				// consecutive across the tab.
				case 10: 
					switch ( item )
					{
						case 1: spd11_1.Checked = true; m_OpMode = 216;
								statusLabel2.Text = "RS232 RS** R**";
								break;
						case 2: spd11_2.Checked = true; m_OpMode = 217;
								statusLabel2.Text = "ASC=>R SrcR** DesR**";
								break;
						case 3: spd11_3.Checked = true; m_OpMode = 218;
								statusLabel2.Text = "R=>ASC SrcR** DesR**";
								break;
						case 4: spd11_4.Checked = true; m_OpMode = 219;
								statusLabel2.Text = "Pchar #** DesR**";
								break;
						case 5: spd11_5.Checked = true; m_OpMode = 220;
								statusLabel2.Text = "Gchar SrcR** DesR**";
								break;
						case 6: spd11_6.Checked = true; m_OpMode = 221;
								statusLabel2.Text = "Hex => Dec SrcR** DesR**";
								break;
						case 7: spd11_7.Checked = true; m_OpMode = 222;
								statusLabel2.Text = "MODR StartR** RetR** Station** Len**";
								break;
						case 8: spd11_8.Checked = true; m_OpMode = 223;
								statusLabel2.Text = "MODW AddrR** DataR** Station**";	
								break;
						case 9: spd11_9.Checked = true; m_OpMode = 235;
								statusLabel2.Text = "MODRS SourceR** RetR** SourceLen**";	
								break;
						case 10: spd11_10.Checked = true; m_OpMode = 236;
								statusLabel2.Text = "SRI SourceR** ReturnR** SourceLength**";	
								break;
					}
					break;
				case 11: 
					switch ( item )
					{
						case 1: spd12_1.Checked = true; m_OpMode = 240;
								statusLabel2.Text = "Backgnd Run";	
								break;
						case 2: spd12_2.Checked = true; m_OpMode = 241;
								statusLabel2.Text = "Backgnd Stop";
								break;
					}
					break;
			}
			
			// Every matched case sets a non-zero code, so a chosen instruction always clears
			// isEscState. When no case matched, m_OpMode keeps its old value, and an old non-zero
			// value clears isEscState as well.
			if ( m_OpMode != 0 )
			{
				m_LadderView.isEscState = false;
			}
		}

		// ======================================================================
		// Action: Delete cell comment
		// ----------------------------------------------------------------------
		private void DeleteCellCommentOnLine(int row)
		{
			// Visits all ten columns of the row, 0 to 9. Comment rows return at once inside
			// DeleteCellCommentOnCursor.
			int col;	
			for ( col = 0; col < 10; ++col )
			{
				DeleteCellCommentOnCursor(row, col);
			}
		}
		
		private void DeleteCellCommentOnCursor(int row, int col)
		{
			TCellNode CurNode;
			//---------------------------------------------
			byte[] CellBuf = new byte[8];
			String CellName = "";
			PLCOP OPCode;
			//---------------------------------------------
			CurNode = (TCellNode)Ladder.Data[row];
			// A comment row holds text, not instructions, so there are no operand names to remove.
			if (CurNode.isComment == true) return;
			
			// When IsCellFirst reports false, the slot one column to the left is read instead. On
			// a whole-line walk, two neighbouring columns can therefore lead to the same slot and
			// the same removals.
			if (IsCellFirst(CurNode, col) == false) col--;

			// Each column owns four bytes of PlcBuf, and the op code is byte 1 of that slot. For
			// example, column 3 reads PlcBuf[13], and its slot starts at byte 12.
			OPCode = plc.MapPlcOp(CurNode.PlcBuf[4 * col + 1]); //get the OP code.

			// A BiCell instruction copies eight bytes, its own slot and the next, so its second
			// operand is in CellBuf. Other instructions copy only four bytes.
			if (OPCode.BiCell == true)
			{
				CellBuf = plc.Copy(CurNode.PlcBuf, col * 4, CellBuf, 0, 8);
			}
			else
			{
				CellBuf = plc.Copy(CurNode.PlcBuf, col * 4, CellBuf, 0, 4);
			}
			// Contact and coil cells remove one name. The function-like groups remove the first
			// and second operand, read with arguments 2 and 4. Flow cells remove a JMP or JSR
			// label, and every other group removes nothing.
			switch (OPCode.group)
			{
				case Enum.PLC.GroupType.Null :
					break;				
				case Enum.PLC.GroupType.Contact :
					CellName = plc.GetOperand(OPCode.group, OPCode.op1addrmode, 2, CellBuf);
					// Positions are one-based, with the row in X and the column in Y. For example,
					// row 0, column 2 becomes Point(1, 3).
					CellComment.RemoveCellFromList(plc.GetPrintString(CellName), new Point(row+1, col+1));
					break;
				case Enum.PLC.GroupType.Coil :
					CellName = plc.GetOperand(OPCode.group, OPCode.op1addrmode, 2, CellBuf);
					CellComment.RemoveCellFromList(plc.GetPrintString(CellName), new Point(row+1, col+1));
					break;
				case Enum.PLC.GroupType.Function :
				case Enum.PLC.GroupType.Timer :
				case Enum.PLC.GroupType.Counter :
				case Enum.PLC.GroupType.Axis :
				case Enum.PLC.GroupType.Coord :
				case Enum.PLC.GroupType.Tool :
				case Enum.PLC.GroupType.Keyscan :
				case Enum.PLC.GroupType.RS232 :
				case Enum.PLC.GroupType.FileSys :
				case Enum.PLC.GroupType.External :
					CellName = plc.GetOperand(OPCode.group, OPCode.op1addrmode, 2, CellBuf);
					CellComment.RemoveCellFromList(plc.GetPrintString(CellName), new Point(row+1, col+1));
					CellName = plc.GetOperand(OPCode.group, OPCode.op2addrmode, 4, CellBuf);
					CellComment.RemoveCellFromList(plc.GetPrintString(CellName), new Point(row+1, col+1));
					break;
				// For func 0 and 1 the key is "JMP " or "JSR " plus the operand text cut at its
				// first '\0'. Unlike the other groups it is not passed through GetPrintString.
				// Other func values remove nothing.
				case Enum.PLC.GroupType.Flow :
					switch ( OPCode.func )
					{
						case 0 :
							CellName = plc.GetOperand(OPCode.group, OPCode.op1addrmode, 2, CellBuf);
							CellComment.RemoveCellFromList("JMP " + CellName.Substring(0, CellName.IndexOf('\0')), new Point(row+1, col+1));
							break;
						
						case 1 :
							CellName = plc.GetOperand(OPCode.group, OPCode.op1addrmode, 2, CellBuf);
							CellComment.RemoveCellFromList("JSR " + CellName.Substring(0, CellName.IndexOf('\0')), new Point(row+1, col+1));
							break;							
						default :
							break;
					}
					break;
				default :
					break;
			}
		}
		// ----------------------------------------------------------------------


		private void AddCellCommentOnLine(int row)
		{
			// A return of 1 from AddCellCommentOnCursor moves step on one more time, so the next
			// column is not visited. For example, 1 at step 4 means the following call uses step
			// 6.
			int step;
			for (step = 0; step < 10;++step)
			{
				if ( AddCellCommentOnCursor(row, step) == 1)
					step++;
			}
		}
		
		private void InitCellCommentView()
		{
			// This method must run before any handler here uses m_CellCommentView, since it
			// creates the view and wires its three events. Calling it twice would add a second
			// view to Panel1.
			m_CellCommentView = new MLCEdit.ViewModule.CellCommentView();
			this.m_CellCommentView.Name = "tabCellList";
			this.m_CellCommentView.OnRequestEdit += new MLCEdit.ViewModule.CellCommentView.OnRequestEditEventHandler(this.m_CellCommentView_OnRequestEdit);
			this.m_CellCommentView.OnFocusChanged += new MLCEdit.ViewModule.CellCommentView.OnFocusChangedEventHandler(this.m_CellCommentView_OnFocusChanged);
			this.m_CellCommentView.OnDoubleClickCell += new MLCEdit.ViewModule.CellCommentView.OnDoubleClickEventHandler(this.m_CellCommentView_OnDoubleClickCell);
			this.m_CellCommentView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Panel1.Controls.Add(m_CellCommentView);

			// Gives Panel1 two thirds of the container height, using integer arithmetic: a height
			// of 601 gives 1202 / 3 = 400.
			this.splitContainer1.SplitterDistance = splitContainer1.Size.Height * 2/3;
		}
		
		/// <summary>
		/// Appends Cell entries for the columns startCol to endCol, both included, of one row to
		/// list. Comment rows add nothing.
		/// </summary>
		private void AddCellCommentToList(ArrayList list, int row, int startCol, int endCol)
		{
			TCellNode CurNode;
			//---------------------------------------------
			byte[] CellBuf = new byte[8];
			string CellName;
			PLCOP OPCode; 
			//---------------------------------------------
			CurNode = (TCellNode)Ladder.Data[row];
			if ( CurNode.isComment == true )
				return;

			for ( int i = startCol; i <= endCol; ++i )
			{
				// The op code is read as in DeleteCellCommentOnCursor: column i's slot starts at 4
				// * i, and byte 1 of the slot is the code.
				OPCode = plc.MapPlcOp(CurNode.PlcBuf[4 * i + 1]); //get the OP code.

				if (OPCode.BiCell == true )
				{
					// Here a BiCell column that IsCellFirst rejects is skipped. The delete path
					// steps back one column instead, so the two paths treat such a column
					// differently.
					if ( IsCellFirst(CurNode, i) == false )
					{
						continue;
					}
					else
					{
						CellBuf = plc.Copy(CurNode.PlcBuf, i * 4, CellBuf, 0, 8);
					}
				}
				else
				{
					CellBuf = plc.Copy(CurNode.PlcBuf, i * 4, CellBuf, 0, 4);
				}
				// Flow cells fall to default in this switch, so JMP and JSR labels are never added
				// here, although DeleteCellCommentOnCursor removes them.
				switch (OPCode.group)
				{
					case Enum.PLC.GroupType.Null :
						break;
								
					case Enum.PLC.GroupType.Contact :
						CellName = plc.GetOperand(OPCode.group, OPCode.op1addrmode, 2, CellBuf);
						AddOneCellCommentToList(list, plc.GetPrintString(CellName));
						break;
					case Enum.PLC.GroupType.Coil :
						CellName = plc.GetOperand(OPCode.group, OPCode.op1addrmode, 2, CellBuf);
						AddOneCellCommentToList(list, plc.GetPrintString(CellName));
						break;
					case Enum.PLC.GroupType.Function :
					case Enum.PLC.GroupType.Timer :
					case Enum.PLC.GroupType.Counter :
					case Enum.PLC.GroupType.Axis :
					case Enum.PLC.GroupType.Coord :
					case Enum.PLC.GroupType.Tool :
					case Enum.PLC.GroupType.Keyscan :
					case Enum.PLC.GroupType.RS232 :
					case Enum.PLC.GroupType.FileSys :
					case Enum.PLC.GroupType.External :
						// The first operand is read with argument 2 and the second with 4, as in
						// the delete path. Either name can be empty, in which case
						// AddOneCellCommentToList skips it.
						CellName = plc.GetOperand(OPCode.group, OPCode.op1addrmode, 2, CellBuf);
						AddOneCellCommentToList(list, plc.GetPrintString(CellName));
						CellName = plc.GetOperand(OPCode.group, OPCode.op2addrmode, 4, CellBuf);
						AddOneCellCommentToList(list, plc.GetPrintString(CellName));
						break;
					default :
						break;
				}
			}
		}
		
		private void AddOneCellCommentToList(ArrayList list, string cellname)
		{
			Cell cell = new Cell();
			// An empty name adds nothing, so a missing operand leaves no blank row in the list.
			if ( cellname.Length <= 0 )
				return;
			cell.Name = cellname;
			// Both comments are looked up at the moment the entry is made. A later change in
			// CellComment does not reach entries already in the list.
			cell.ShortComment = CellComment.GetCellShortComment(cellname);
			cell.LongComment = CellComment.GetCellLongComment(cellname);
			// Duplicate detection depends on how Cell implements Equals. With only reference
			// equality, every new Cell would be added, even for a repeated name.
			if ( !list.Contains(cell) )
				list.Add(cell);
		}

		private void m_CellCommentView_OnFocusChanged(string cellName)
		{
			// Refreshes the position list for the focused name, then marks the cursor position.
			// The Y and X order matches the row-then-column Point used by the delete path.
			m_CellPosListView.Update(cellName);
			m_CellPosListView.MarkListViewDetial(m_CursorPos.Y, m_CursorPos.X);
		}
		
		private void m_CellCommentView_OnDoubleClickCell(string cellName, int positionCount)
		{
			// cellName and positionCount are not used; a double-click only moves the position list
			// on to its next entry.
			m_CellPosListView.SwitchToNextCell();
		}
	}
}
