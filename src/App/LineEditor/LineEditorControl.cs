/*
 * Lets a user link rectangular regions over a picture by clicking one region and then another.
 * Each link is stored as "a-b" with the lower index first, and its color index is kept separately.
 * On load the control reads regions, text labels and options from imtest.rar in MaterialFolder,
 * copies main.jpg into a per-question folder and reloads earlier links from imconline.rar. Clicks
 * on the picture or its labels go through HandleClick, which edits the links and calls SaveResult
 * to rewrite imconline.rar and OperationResult. Painting draws each link between the anchor points
 * of its two regions, and OnChanged runs after link edits and on close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Controls;
using AppCore;
using AppFiles;
using dn;
using FileIO;
using UnitCatalog;

namespace App.LineEditor
{
	public class LineEditorControl : MaterialControl
	{
		public LineEditorControl()
		{
			this.InitializeComponent();
		}

		private void LineEditorControl_Load(object obj, EventArgs e)
		{
			this.DoubleBuffered = true;
			// Three empty lines are appended so list[0] to list[2] exist even when the file has
			// fewer lines; list[0] holds regions, list[1] text labels and list[2] the bracketed
			// options.
			List<string> list = FileHelper.ReadAllNonEmptyLines(base.MaterialFolder + "\\imtest.rar", "GB2312");
			list.Add("");
			list.Add("");
			list.Add("");
			string text = lg.faz(list[2], "[bcolor]", "[/bcolor]");
			string text2 = lg.faz(list[2], "[fcolor]", "[/fcolor]");
			string text3 = lg.faz(list[2], "[lcolor]", "[/lcolor]");
			string text4 = lg.faz(list[2], "[lrule]", "[/lrule]");
			Color color = Color.FromArgb(0, 112, 192);
			if (text != "")
			{
				color = UnitCatalog2.ParseColor(text);
			}
			Color color2 = Color.Red;
			if (text2 != "")
			{
				color2 = UnitCatalog2.ParseColor(text2);
			}
			if (text3 != "")
			{
				this.lineColor = UnitCatalog2.ParseColor(text3);
			}
			// A comma in the line-color option means several colors, so one visible radio button
			// is built per color and its Tag holds the color index that links store. Otherwise a
			// single hidden button keeps colorButtons[0] valid for painting.
			if (text3.IndexOf(",") > 0)
			{
				List<string> list2 = lg.fbm(text3, 0, ',');
				this.colorButtons = new RadioButton[list2.Count];
				for (int i = 0; i < list2.Count; i++)
				{
					this.colorButtons[i] = new RadioButton();
					this.colorButtons[i].AutoSize = true;
					this.colorButtons[i].ForeColor = UnitCatalog2.ParseColor(list2[i]);
					this.colorButtons[i].Location = new Point(70 * i + 10, 10);
					this.colorButtons[i].Text = "━━━";
					this.colorButtons[i].Visible = true;
					this.colorButtons[i].Tag = i;
					this.colorButtons[i].CheckedChanged += this.ColorButton_CheckedChanged;
					if (this.colorIndex == i)
					{
						this.lineColor = UnitCatalog2.ParseColor(list2[i]);
						this.colorButtons[i].Checked = true;
					}
					else
					{
						this.colorButtons[i].Checked = false;
					}
					this.pictureMain.Controls.Add(this.colorButtons[i]);
				}
				this.lblCurColor.Visible = true;
			}
			else
			{
				this.colorButtons = new RadioButton[1];
				this.colorButtons[0] = new RadioButton();
				this.colorButtons[0].AutoSize = true;
				this.colorButtons[0].ForeColor = this.lineColor;
				this.colorButtons[0].Location = new Point(10, 10);
				this.colorButtons[0].Text = "━━━";
				this.colorButtons[0].Visible = false;
				this.pictureMain.Controls.Add(this.colorButtons[0]);
			}
			if (text4 != "")
			{
				this.linkRule = text4;
			}
			this.lblRedL.BackColor = color2;
			this.lblRedT.BackColor = color2;
			this.lblRedR.BackColor = color2;
			this.lblRedB.BackColor = color2;
			// Fields 0 to 3 of each region entry become the rectangle's x, y, width and height,
			// and field 4 its anchor letter. Five empty fields are appended so a short entry still
			// has indexes 0 to 4.
			List<string> list3 = lg.fbm(list[0], 0, ';');
			this.regionCount = list3.Count;
			this.regions = new Rectangle[this.regionCount];
			this.anchors = new string[this.regionCount];
			this.leftBorders = new Label[this.regionCount];
			this.rightBorders = new Label[this.regionCount];
			this.bottomBorders = new Label[this.regionCount];
			this.topBorders = new Label[this.regionCount];
			// Borders are 2-pixel labels along each edge. For region (100,50,80,30): left (100,50)
			// 2x30, top (100,50) 80x2, right (180,50) 2x30, bottom (100,80) 82x2. The bottom
			// border is widened by 2 to close the corner under the right border.
			int num = 2;
			int num2 = 0;
			while (num2 < this.regionCount)
			{
				List<string> list4 = lg.fbm(list3[num2], 0, ',');
				list4.Add("");
				list4.Add("");
				list4.Add("");
				list4.Add("");
				list4.Add("");
				int num3 = lg.fcl(list4[0]);
				int num4 = lg.fcl(list4[1]);
				int num5 = lg.fcl(list4[2]);
				int num6 = lg.fcl(list4[3]);
				this.regions[num2] = new Rectangle(num3, num4, num5, num6);
				this.anchors[num2] = lg.fcn(list4[4]);
				this.leftBorders[num2] = new Label();
				this.leftBorders[num2].Text = "";
				this.leftBorders[num2].AutoSize = false;
				this.leftBorders[num2].BorderStyle = BorderStyle.None;
				this.leftBorders[num2].Location = new Point(num3, num4);
				this.leftBorders[num2].Size = new Size(num, num6);
				this.leftBorders[num2].BackColor = color;
				this.topBorders[num2] = new Label();
				this.topBorders[num2].Text = "";
				this.topBorders[num2].AutoSize = false;
				this.topBorders[num2].BorderStyle = BorderStyle.None;
				this.topBorders[num2].Location = new Point(num3, num4);
				this.topBorders[num2].Size = new Size(num5, num);
				this.topBorders[num2].BackColor = color;
				this.rightBorders[num2] = new Label();
				this.rightBorders[num2].Text = "";
				this.rightBorders[num2].AutoSize = false;
				this.rightBorders[num2].BorderStyle = BorderStyle.None;
				this.rightBorders[num2].Location = new Point(num3 + num5, num4);
				this.rightBorders[num2].Size = new Size(num, num6);
				this.rightBorders[num2].BackColor = color;
				this.bottomBorders[num2] = new Label();
				this.bottomBorders[num2].Text = "";
				this.bottomBorders[num2].AutoSize = false;
				this.bottomBorders[num2].BorderStyle = BorderStyle.None;
				this.bottomBorders[num2].Location = new Point(num3, num4 + num6);
				this.bottomBorders[num2].Size = new Size(num5 + num, num);
				this.bottomBorders[num2].BackColor = color;
				this.ShowHighlight(num2, 0);
				this.pictureMain.Controls.Add(this.leftBorders[num2]);
				this.pictureMain.Controls.Add(this.topBorders[num2]);
				this.pictureMain.Controls.Add(this.rightBorders[num2]);
				this.pictureMain.Controls.Add(this.bottomBorders[num2]);
				num2++;
			}
			// Each list[1] entry gives a label's x, y and text through the parts around ',' and
			// ':'; " CR " in the text becomes a line break. Labels forward their clicks so text
			// lying over a region can still be clicked.
			foreach (string text5 in lg.fbm(list[1], 0, ';'))
			{
				int x = lg.fcl(lg.fas(text5, ","));
				int num7 = lg.fcl(lg.faz(text5, ",", ":"));
				string text6 = lg.fau(text5, ":");
				Label label = new Label();
				label.AutoSize = true;
				label.BackColor = Color.Transparent;
				label.Location = new Point(x, num7);
				label.Text = text6.Replace(" CR ", "\r\n");
				label.Font = new Font("微软雅黑", 11f);
				label.MouseDown += this.Label_MouseDown;
				this.pictureMain.Controls.Add(label);
			}
			this.pictureMain.SizeMode = PictureBoxSizeMode.AutoSize;
			this.pictureMain.BorderStyle = BorderStyle.FixedSingle;
			string text7 = FileHelper.GetFolderName(base.MaterialFolder);
			string text8 = FileHelper.ReadFirstLine(new AppFilePaths().GetExamStartTimePath(), "GB2312");
			text8 = lg.fbi(text8);
			// The target folder is built from the current question's directory, the processed
			// first line of the exam start time file and the material folder's name. main.jpg is
			// copied there with overwrite, and the picture loads from that copy.
			string text9 = AppConfig.GetQuestions()[AppConfig.GetQuestionIndex()].GetDirectory() + "\\" + text8 + "\\" + text7;
			FileHelper.CopyFile(base.MaterialFolder + "\\main.jpg", text9 + "\\main.jpg", true);
			if (System.IO.File.Exists(text9 + "\\main.jpg"))
			{
				this.pictureMain.Image = new Bitmap(text9 + "\\main.jpg");
			}
			else
			{
				// Without an image, the picture size comes from the [psize] option around its '*'.
				// Widths under 50 fall back to 718 and heights under 20 to 242.
				int num9 = lg.fcl(lg.faz(list[2], "[psize]", "*"));
				if (num9 < 50)
				{
					num9 = 718;
				}
				int num10 = lg.fcl(lg.faz(list[2], "*", "[/psize]"));
				if (num10 < 20)
				{
					num10 = 242;
				}
				this.pictureMain.SizeMode = PictureBoxSizeMode.Normal;
				this.pictureMain.Size = new Size(num9, num10);
				this.pictureMain.Image = null;
			}
			this.pictureMain.Location = new Point(0, 0);
			this.panel1.Location = new Point(0, 0);
			this.panel1.Width = this.pictureMain.Width;
			this.panel1.Height = this.pictureMain.Height;
			// Buttons sit 10 pixels below the panel, and Close is right-aligned with the same
			// 30-pixel margin Revoke has on the left. For a 718-wide panel and a 105-wide button:
			// 718 - 105 - 30 = 583.
			this.btnRedo.Top = this.panel1.Height + 10;
			this.btnClose.Top = this.btnRedo.Top;
			this.btnRevoke.Top = this.btnRedo.Top;
			this.btnRevoke.Left = 30;
			this.btnRedo.Left = this.btnRevoke.Left + this.btnRevoke.Width + 10;
			this.btnClose.Left = this.panel1.Width + this.panel1.Left - this.btnClose.Width - this.btnRevoke.Left;
			base.Width = this.panel1.Width;
			base.Height = this.btnRedo.Top + this.btnRedo.Height + 10;
			// A material folder name containing "-" switches the buttons to system colors at
			// height 30, renames Close to "保存" and shrinks the bottom margin to 1 pixel.
			if (text7.IndexOf("-") >= 0)
			{
				this.btnClose.ForeColor = SystemColors.ControlText;
				this.btnClose.BackColor = SystemColors.Control;
				this.btnClose.Height = 30;
				this.btnRedo.ForeColor = this.btnClose.ForeColor;
				this.btnRedo.BackColor = this.btnClose.BackColor;
				this.btnRedo.Height = this.btnClose.Height;
				this.btnRevoke.ForeColor = this.btnClose.ForeColor;
				this.btnRevoke.BackColor = this.btnClose.BackColor;
				this.btnRevoke.Height = this.btnClose.Height;
				this.btnClose.Text = "保存";
				base.Height = this.btnRedo.Top + this.btnRedo.Height + 1;
			}
			this.label1.Dock = DockStyle.Fill;
			this.lblCurColor.Text = "当前颜色" + this.colorIndex.ToString();
			this.lblCurColor.ForeColor = this.lineColor;
			this.lblCurColor.Location = new Point(this.pictureMain.Width - this.lblCurColor.Width - 10, 10);
			this.resultFilePath = base.MaterialFolder + "\\imconline.rar";
			// The file uses the layout SaveResult writes: line one holds the links and every later
			// line is one color entry.
			List<string> list5 = FileHelper.ReadAllNonEmptyLines(this.resultFilePath, "GB2312");
			int count = list5.Count;
			string text10 = "";
			if (count > 0)
			{
				text10 = lg.fba(list5[0], ';');
			}
			this.links = lg.fbm(text10, 0, ';');
			// A lone entry with no "-" or shorter than three characters is dropped, so an empty or
			// malformed first line loads as no links.
			if (this.links.Count == 1 && (this.links[0].IndexOf("-") < 0 || this.links[0].Length < 3))
			{
				this.links = new List<string>();
			}
			this.linkColors = new List<string>();
			for (int i = 1; i < count; i++)
			{
				this.linkColors.Add(list5[i]);
			}
			// Mode 0 only repaints and clears the selection; nothing is written.
			this.SaveResult(0);
			// The highlight labels are parked at a far-off point beyond the picture until a region
			// is selected.
			this.lblRedL.Location = new Point(10000, 100000);
			this.lblRedT.Location = new Point(10000, 100000);
			this.lblRedR.Location = new Point(10000, 100000);
			this.lblRedB.Location = new Point(10000, 100000);
			this.lblRedL.TabIndex = 0;
			this.lblRedT.TabIndex = 1;
			this.lblRedR.TabIndex = 2;
			this.lblRedB.TabIndex = 3;
		}

		/// <summary>
		/// Runs on every checked-state change of a color button. The button's Tag becomes
		/// colorIndex, which HandleClick stores with each new link.
		/// </summary>
		private void ColorButton_CheckedChanged(object obj, EventArgs e)
		{
			RadioButton radioButton = (RadioButton)obj;
			this.lineColor = radioButton.ForeColor;
			this.colorIndex = lg.fcl(radioButton.Tag);
			this.lblCurColor.Text = "当前颜色" + this.colorIndex.ToString();
			this.lblCurColor.ForeColor = this.lineColor;
		}

		/// <summary>
		/// With ip 1, the four red labels are laid over region i's borders, one pixel larger each
		/// way. Any other ip parks them far away. Indexes at or beyond regionCount are ignored.
		/// </summary>
		private void ShowHighlight(int i, int ip)
		{
			if (i >= this.regionCount)
			{
				return;
			}
			if (ip == 1)
			{
				this.lblRedL.Location = new Point(this.leftBorders[i].Left, this.leftBorders[i].Top);
				this.lblRedT.Location = new Point(this.topBorders[i].Left, this.topBorders[i].Top);
				this.lblRedR.Location = new Point(this.rightBorders[i].Left, this.rightBorders[i].Top);
				this.lblRedB.Location = new Point(this.bottomBorders[i].Left, this.bottomBorders[i].Top);
				this.lblRedL.Size = new Size(this.leftBorders[i].Width + 1, this.leftBorders[i].Height + 1);
				this.lblRedT.Size = new Size(this.topBorders[i].Width + 1, this.topBorders[i].Height + 1);
				this.lblRedR.Size = new Size(this.rightBorders[i].Width + 1, this.rightBorders[i].Height + 1);
				this.lblRedB.Size = new Size(this.bottomBorders[i].Width + 1, this.bottomBorders[i].Height + 1);
				return;
			}
			this.lblRedL.Location = new Point(10000, 100000);
			this.lblRedT.Location = new Point(10000, 100000);
			this.lblRedR.Location = new Point(10000, 100000);
			this.lblRedB.Location = new Point(10000, 100000);
		}

		/// <summary>
		/// Clears any pending selection, then drops only the most recent link and saves with mode
		/// 1.
		/// </summary>
		private void BtnRevoke_Click(object sender, EventArgs e)
		{
			if (this.selectedIndex >= 0)
			{
				this.ShowHighlight(this.selectedIndex, 0);
				this.selectedIndex = -1;
			}
			if (this.links.Count >= 1)
			{
				this.links.RemoveAt(this.links.Count - 1);
				this.SaveResult(1);
			}
		}

		/// <summary>
		/// After confirmation, removes every link and color entry and saves the empty result;
		/// Cancel leaves everything unchanged.
		/// </summary>
		private void BtnRedo_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("重置将清除已编辑的所有内容，请确认是否重新选择？", "重置提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.Cancel)
			{
				return;
			}
			if (this.selectedIndex >= 0)
			{
				this.ShowHighlight(this.selectedIndex, 0);
				this.selectedIndex = -1;
			}
			this.links = new List<string>();
			this.linkColors = new List<string>();
			this.SaveResult(1);
		}

		/// <summary>
		/// Mode 2 writes the file and OperationResult without raising the change, so OnChanged runs
		/// once here after the "btnClose" status is set.
		/// </summary>
		private void BtnClose_Click(object sender, EventArgs e)
		{
			this.SaveResult(2);
			AppConfig.SetStatusText("btnClose");
			this.OnChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Mode 0 repaints and deselects only. Mode 1 and above write imconline.rar and copy the
		/// text into OperationResult with line breaks replaced by ◇. Only mode 1 also sets the
		/// "saveclick" status and raises OnChanged.
		/// </summary>
		private void SaveResult(int ir = 0)
		{
			this.pictureMain.Invalidate();
			this.selectedIndex = -1;
			if (ir >= 1)
			{
				string text = "";
				if (this.links.Count >= 1)
				{
					text = lg.fbr(this.links, ";") + ";";
				}
				using (List<string>.Enumerator enumerator = this.linkColors.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						string text2 = enumerator.Current;
						text = text + "\r\n" + text2;
					}
				}
				FileHelper.WriteTextFile(this.resultFilePath, text, "GB2312");
				base.OperationResult = text.Replace("\r\n", "◇");
				if (ir == 1)
				{
					AppConfig.SetStatusText("saveclick");
					this.OnChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Hit tests include the right and bottom edges. A first hit selects and highlights a
		/// region, and hitting the same region again only re-highlights it and ends the loop. A
		/// different region forms the link. For example, selected 3 and clicked 1 gives "1-3".
		/// </summary>
		private void HandleClick(int x, int y)
		{
			for (int num = 0; num < this.regionCount; num++)
			{
				if (x >= this.regions[num].X && x <= this.regions[num].X + this.regions[num].Width && y >= this.regions[num].Y && y <= this.regions[num].Y + this.regions[num].Height)
				{
					if (this.selectedIndex == -1)
					{
						this.selectedIndex = num;
						this.ShowHighlight(num, 1);
					}
					else if (this.selectedIndex == num)
					{
						this.ShowHighlight(num, 1);
						num = this.regionCount + 1;
					}
					else
					{
						string text = this.selectedIndex.ToString() + "-" + num.ToString();
						if (num < this.selectedIndex)
						{
							text = num.ToString() + "-" + this.selectedIndex.ToString();
						}
						// Under rule "11", the first existing link that shares either endpoint is
						// replaced. With selected 3, clicking 1 turns "0-3" into "1-3", because
						// "-0-3-" contains "-3-". The "no" marker stops the append afterwards.
						// Under any other rule links are only appended.
						if (this.linkRule == "11")
						{
							for (int i = 0; i < this.links.Count; i++)
							{
								string text2 = "-" + this.links[i] + "-";
								if (text2.IndexOf("-" + num.ToString() + "-") >= 0 || text2.IndexOf("-" + this.selectedIndex.ToString() + "-") >= 0)
								{
									this.links[i] = text;
									this.SetLinkColor(text, this.colorIndex);
									text = "no";
									i = this.links.Count + 1;
								}
							}
							if (text != "no")
							{
								this.links.Add(text);
								this.SetLinkColor(text, this.colorIndex);
							}
						}
						else
						{
							this.links.Add(text);
							this.SetLinkColor(text, this.colorIndex);
						}
						this.selectedIndex = -1;
						this.SaveResult(1);
					}
				}
			}
		}

		/// <summary>
		/// Entries have the form "link:color". The first entry beginning with tp is overwritten,
		/// and 1 is returned; otherwise the entry is appended and 0 is returned. For example,
		/// SetLinkColor("1-3", 2) stores "1-3:2".
		/// </summary>
		private int SetLinkColor(string tp, int itype)
		{
			for (int i = 0; i < this.linkColors.Count; i++)
			{
				if (this.linkColors[i].IndexOf(tp) == 0 && tp.IndexOf("-") > 0)
				{
					this.linkColors[i] = tp + ":" + itype.ToString();
					return 1;
				}
			}
			this.linkColors.Add(tp + ":" + itype.ToString());
			return 0;
		}

		/// <summary>
		/// Returns the color number stored after ':' in the first entry beginning with tp, or 0
		/// when no entry matches.
		/// </summary>
		private int GetLinkColor(string tp)
		{
			int result = 0;
			for (int i = 0; i < this.linkColors.Count; i++)
			{
				if (this.linkColors[i].IndexOf(tp) == 0)
				{
					result = lg.fcl(lg.fau(this.linkColors[i], ":"));
					return result;
				}
			}
			return result;
		}

		private void PictureMain_MouseDown(object sender, MouseEventArgs e)
		{
			int x = e.Location.X;
			int y = e.Location.Y;
			// The click point is already in picture coordinates; capture is released after the hit
			// is handled.
			this.HandleClick(x, y);
			((Control)sender).Capture = false;
		}

		private void Label_MouseDown(object sender, MouseEventArgs e)
		{
			Label label = (Label)sender;
			// Label-relative coordinates are shifted by the label's position into picture
			// coordinates, so HandleClick tests them against the region rectangles.
			int x = label.Left + e.Location.X;
			int y = label.Top + e.Location.Y;
			this.HandleClick(x, y);
			((Control)sender).Capture = false;
		}

		/// <summary>
		/// Links whose ends fall outside the loaded regions are skipped. The pen takes the link's
		/// color button color, but an out-of-range color index keeps the previous link's color,
		/// which starts as lineColor.
		/// </summary>
		private void PictureMain_Paint(object sender, PaintEventArgs e)
		{
			using (Pen pen = new Pen(this.lineColor, 2f))
			{
				foreach (string text in this.links)
				{
					int num = lg.fcl(lg.fas(text, "-"));
					int num2 = lg.fcl(lg.fau(text, "-"));
					if (num < this.regionCount && num2 < this.regionCount)
					{
						if (this.selectedIndex < 0)
						{
							this.ShowHighlight(num, 0);
							this.ShowHighlight(num2, 0);
						}
						int num3 = this.GetLinkColor(text);
						if (num3 >= 0 && num3 < this.colorButtons.Length)
						{
							pen.Color = this.colorButtons[num3].ForeColor;
						}
						e.Graphics.DrawLine(pen, this.GetAnchorPoint(num), this.GetAnchorPoint(num2));
					}
				}
			}
		}

		/// <summary>
		/// Defaults to the region's center. "L", "R", "T" and "B" pick the midpoint of that edge.
		/// For region (100,50,80,30), "R" gives (180,65) and no anchor gives (140,65).
		/// </summary>
		private Point GetAnchorPoint(int pi)
		{
			int num = this.regions[pi].X + this.regions[pi].Width / 2;
			int num2 = this.regions[pi].Y + this.regions[pi].Height / 2;
			if (this.anchors[pi] == "L")
			{
				num = this.regions[pi].X;
				num2 = this.regions[pi].Y + this.regions[pi].Height / 2;
			}
			else if (this.anchors[pi] == "R")
			{
				num = this.regions[pi].X + this.regions[pi].Width;
				num2 = this.regions[pi].Y + this.regions[pi].Height / 2;
			}
			else if (this.anchors[pi] == "T")
			{
				num = this.regions[pi].X + this.regions[pi].Width / 2;
				num2 = this.regions[pi].Y;
			}
			else if (this.anchors[pi] == "B")
			{
				num = this.regions[pi].X + this.regions[pi].Width / 2;
				num2 = this.regions[pi].Y + this.regions[pi].Height;
			}
			return new Point(num, num2);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout; the load handler later repositions most of these controls and the four
		/// red highlight labels.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnClose = new Button();
			this.btnRedo = new Button();
			this.btnRevoke = new Button();
			this.panel1 = new Panel();
			this.lblCurColor = new Label();
			this.pictureMain = new PictureBox();
			this.lblRedR = new Label();
			this.lblRedB = new Label();
			this.lblRedT = new Label();
			this.lblRedL = new Label();
			this.label1 = new Label();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pictureMain).BeginInit();
			this.pictureMain.SuspendLayout();
			base.SuspendLayout();
			this.btnClose.BackColor = Color.FromArgb(75, 120, 225);
			this.btnClose.FlatAppearance.BorderColor = Color.Silver;
			this.btnClose.FlatStyle = FlatStyle.Flat;
			this.btnClose.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.btnClose.ForeColor = Color.White;
			this.btnClose.Location = new Point(468, 439);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(105, 33);
			this.btnClose.TabIndex = 8;
			this.btnClose.Text = "保存并关闭";
			this.btnClose.UseVisualStyleBackColor = false;
			this.btnClose.Click += this.BtnClose_Click;
			this.btnRedo.BackColor = Color.FromArgb(75, 120, 225);
			this.btnRedo.FlatAppearance.BorderColor = Color.Silver;
			this.btnRedo.FlatStyle = FlatStyle.Flat;
			this.btnRedo.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.btnRedo.ForeColor = Color.White;
			this.btnRedo.Location = new Point(248, 439);
			this.btnRedo.Name = "btnRedo";
			this.btnRedo.Size = new Size(105, 33);
			this.btnRedo.TabIndex = 7;
			this.btnRedo.Text = "重做";
			this.btnRedo.UseVisualStyleBackColor = false;
			this.btnRedo.Click += this.BtnRedo_Click;
			this.btnRevoke.BackColor = Color.FromArgb(75, 120, 225);
			this.btnRevoke.FlatAppearance.BorderColor = Color.Silver;
			this.btnRevoke.FlatStyle = FlatStyle.Flat;
			this.btnRevoke.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.btnRevoke.ForeColor = Color.White;
			this.btnRevoke.Location = new Point(103, 439);
			this.btnRevoke.Name = "btnRevoke";
			this.btnRevoke.Size = new Size(105, 33);
			this.btnRevoke.TabIndex = 5;
			this.btnRevoke.Text = "撤消";
			this.btnRevoke.UseVisualStyleBackColor = false;
			this.btnRevoke.Click += this.BtnRevoke_Click;
			this.panel1.Controls.Add(this.lblCurColor);
			this.panel1.Controls.Add(this.pictureMain);
			this.panel1.Location = new Point(155, 94);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(548, 305);
			this.panel1.TabIndex = 4;
			this.lblCurColor.AutoSize = true;
			this.lblCurColor.BackColor = Color.Transparent;
			this.lblCurColor.Location = new Point(359, 51);
			this.lblCurColor.Name = "lblCurColor";
			this.lblCurColor.Size = new Size(59, 12);
			this.lblCurColor.TabIndex = 1;
			this.lblCurColor.Text = "当前颜色0";
			this.lblCurColor.Visible = false;
			this.pictureMain.BorderStyle = BorderStyle.FixedSingle;
			this.pictureMain.Controls.Add(this.lblRedR);
			this.pictureMain.Controls.Add(this.lblRedB);
			this.pictureMain.Controls.Add(this.lblRedT);
			this.pictureMain.Controls.Add(this.lblRedL);
			this.pictureMain.Location = new Point(42, 41);
			this.pictureMain.Name = "pictureMain";
			this.pictureMain.Size = new Size(400, 193);
			this.pictureMain.SizeMode = PictureBoxSizeMode.AutoSize;
			this.pictureMain.TabIndex = 0;
			this.pictureMain.TabStop = false;
			this.pictureMain.Paint += this.PictureMain_Paint;
			this.pictureMain.MouseDown += this.PictureMain_MouseDown;
			this.lblRedR.BackColor = Color.Red;
			this.lblRedR.Location = new Point(236, 172);
			this.lblRedR.Name = "lblRedR";
			this.lblRedR.Size = new Size(74, 16);
			this.lblRedR.TabIndex = 12;
			this.lblRedB.BackColor = Color.Red;
			this.lblRedB.Location = new Point(227, 147);
			this.lblRedB.Name = "lblRedB";
			this.lblRedB.Size = new Size(74, 16);
			this.lblRedB.TabIndex = 11;
			this.lblRedT.BackColor = Color.Red;
			this.lblRedT.Location = new Point(227, 112);
			this.lblRedT.Name = "lblRedT";
			this.lblRedT.Size = new Size(74, 16);
			this.lblRedT.TabIndex = 10;
			this.lblRedL.BackColor = Color.Red;
			this.lblRedL.Location = new Point(194, 84);
			this.lblRedL.Name = "lblRedL";
			this.lblRedL.Size = new Size(74, 16);
			this.lblRedL.TabIndex = 9;
			this.label1.BackColor = Color.Transparent;
			this.label1.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.label1.ForeColor = Color.Gray;
			this.label1.Location = new Point(39, 29);
			this.label1.Name = "label1";
			this.label1.Size = new Size(63, 14);
			this.label1.TabIndex = 6;
			this.label1.Text = "拖拽选项";
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.btnClose);
			base.Controls.Add(this.btnRedo);
			base.Controls.Add(this.btnRevoke);
			base.Controls.Add(this.panel1);
			base.Controls.Add(this.label1);
			base.Name = "CFrmLine";
			base.Size = new Size(703, 539);
			this.Load += this.LineEditorControl_Load;
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.pictureMain).EndInit();
			this.pictureMain.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Region rectangles in picture coordinates; the array index is the region number used in
		/// link strings.
		/// </summary>
		private Rectangle[] regions;

		private string[] anchors;

		private Label[] leftBorders;

		private Label[] topBorders;

		private Label[] rightBorders;

		private Label[] bottomBorders;

		/// <summary>
		/// Array index equals the color index stored in linkColors; painting reads each button's
		/// ForeColor.
		/// </summary>
		private RadioButton[] colorButtons;

		private int colorIndex;

		private IContainer components;

		private Button btnClose;

		private Button btnRedo;

		private Button btnRevoke;

		private Panel panel1;

		private PictureBox pictureMain;

		private Label label1;

		private Label lblRedR;

		private Label lblRedB;

		private Label lblRedT;

		private Label lblRedL;

		private Label lblCurColor;

		private int regionCount = 2;

		/// <summary>
		/// -1 means no region is waiting for a second click.
		/// </summary>
		private int selectedIndex = -1;

		/// <summary>
		/// Entries are "a-b" region pairs, lower index first.
		/// </summary>
		private List<string> links = new List<string>();

		private List<string> linkColors = new List<string>();

		private string resultFilePath = "";

		private Color lineColor = Color.Green;

		/// <summary>
		/// "11" makes a new link replace the first link sharing an endpoint; any other value only
		/// appends.
		/// </summary>
		private string linkRule = "11";
	}
}
