/*
 * Lets the user pick a province, then a subject for it, and then either download that subject's
 * installer or switch the exam client to that subject. Province buttons are built once, at
 * construction, from a local province list. Clicking a province loads its subject list, from a
 * cached file or from the server, and binds it to the grid. Clicking a grid row copies the row's
 * name, info and code into hidden labels. Those labels are the shared selection state that
 * btnSelKm_Click and restartExam read later. restartExam takes the subject code out of the
 * bracketed code text, checks the connection, downloads the subject's file lists and closes the
 * form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using App.Exam3;
using AppCore;
using dn;
using FileSync;
using en;
using ExamFiles;
using FileIO;
namespace AreaSelect
{
    public class AreaSelectForm : Form
    {
        /// <summary>
        /// One row of the subject grid. Click_Area and dGridAreaSoft_CellClick look up the grid
        /// columns by these property names, so renaming a property breaks those lookups.
        /// </summary>
        private class SubjectRow
        {
            private string c_area_code = "";
            private string c_area_py = "";
            private string c_area_name = "";
            private string c_area_info = "";
            public string areaCode
            {
                get { return c_area_code; }
                set { c_area_code = value; }
            }
            public string areaPy
            {
                get { return c_area_py; }
                set { c_area_py = value; }
            }
            public string areaName
            {
                get { return c_area_name; }
                set { c_area_name = value; }
            }
            public string areaInfo
            {
                get { return c_area_info; }
                set { c_area_info = value; }
            }
        }
        /// <summary>
        /// One province from the province file: its code, which becomes the button's Tag, and its
        /// display name.
        /// </summary>
        private class AreaEntry
        {
            private string c_areaCode = "";
            private string c_areaName = "";
            public string areaCode
            {
                get { return c_areaCode; }
                set { c_areaCode = value; }
            }
            public string areaName
            {
                get { return c_areaName; }
                set { c_areaName = value; }
            }
        }
        private IContainer components;
        private Label lblProvice;
        private SplitContainer splitPrivce;
        private SplitContainer splitArea;
        private SplitContainer splitContainer1;
        private DataGridView dGridAreaSoft;
        private Button BtnClose;
        private Button btnSelKm;
        private ProgressBar progressBar2;
        /// <summary>
        /// lblUrl, lblKmmc and lblKmdm are never shown. They hold the info, name and bracketed code
        /// of the last clicked row so that later button handlers can read them.
        /// </summary>
        private Label lblUrl;
        private Label lblKmmc;
        private Label lblKmdm;
        private Label label1;
        private Label lblJiao;
        private Button btnExit;
        private Label label2;
        /// <summary>
        /// InitializeComponent has to run before initAreaPro, because the province buttons are
        /// added to splitPrivce.Panel2, and that panel only exists once InitializeComponent has
        /// created it.
        /// </summary>
        public AreaSelectForm()
        {
            InitializeComponent();
            initAreaPro();
            AppConfig.SetTempPath(Application.StartupPath + "\\zxrddata\\");
            AppConfig.SetConnectionString(new ClientBootstrap().GetConnStr("STUDENT"));
            AppConfig.SetBrandText(new ExamFilePaths().GetBrandName());
        }
        /// <summary>
        /// Replaces the designer's fixed title and link text with the configured brand text set in
        /// the constructor.
        /// </summary>
        private void FrmAreaSoftSel_Load(object sender, EventArgs e)
        {
            this.Text = AppConfig.GetBrandText() + "科目选择";
            label2.Text = AppConfig.GetBrandText() + "官网";
        }
        //实例化所有省的控件       
        private void initAreaPro()
        {
            List<AreaEntry> lstarea = GetProInfo();
            int id = 0;
            foreach (AreaEntry ap in lstarea)
            {
                Button btn = new Button();
                btn.FlatAppearance.BorderSize = 0;
                btn.BackColor = System.Drawing.Color.White;
                btn.Cursor = System.Windows.Forms.Cursors.Hand;
                btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                // The buttons form a grid three columns wide, each cell 57x25, with a 5px margin.
                // For example, id 4 lands in column 4 % 3 = 1 and row 4 / 3 = 1, which puts it at
                // (62, 30).
                btn.Location = new System.Drawing.Point(5+ 57 * (id % 3), 5+ 25 * (id / 3));
                btn.Size = new System.Drawing.Size(57, 25);
                btn.Text = ap.areaName;
                btn.Tag = ap.areaCode;
                btn.Click += Click_Area;
                splitPrivce.Panel2.Controls.Add(btn);
                id++;
            }
        }

        /// <summary>
        /// 通过读文本文件获得全省（市）的代码和名称
        /// </summary>
        /// <returns></returns>
        private List<AreaEntry> GetProInfo()
        {
            List<AreaEntry> lstPro = new List<AreaEntry>();
            string _code = new ExamFilePaths().GetStartupFilePath("province.txt");
            List<string> lstStr = FileHelper.ReadAllNonEmptyLines(_code, "GB2312");
            for (int i = 0; i < lstStr.Count; i++)
            {
                AreaEntry ap=new AreaEntry();
                // Each line is "code,name,...". Only field 0 (the code) and field 1 (the name) are
                // used.
                List<string> lstinfo = StringHelper.SplitToList(lstStr[i], 3, ',');
                ap.areaCode = lstinfo[0];
                ap.areaName = lstinfo[1];
                lstPro.Add(ap);
            }
            return lstPro;

        }

        /// <summary>
        /// 单击时获得地区及课目
        /// </summary>
        private void Click_Area(object sender, EventArgs e)
        {
            // The area name must be at least 2 characters long. Shorter names leave the current
            // selection and grid untouched.
            Button b = (Button)sender;
            string AreaName = StringHelper.ToSafeString(b.Text);
            string _code = StringHelper.ToSafeString(b.Tag);
            if ((AreaName == null) || (AreaName.Length < 2))
            {
                return;
            }
            lblProvice.Text = "当前选择：" + AreaName;
            string _url = AppConfig.GetHomeUrl() + "Itexam/DownCityCont/" + _code;
            // The subject list is cached per province in a file named after the province code, so
            // each province keeps its own cache.
            string _areaFile = Application.StartupPath + "\\proCity_" + _code + ".ini";
            int _lengthArea = new FileHelper().GetFileAge(_areaFile, 1);
            // When the age value that GetFileAge reports is above 2, the cache is deleted so that
            // the list is fetched again.
            if (_lengthArea > 2)
            {
                FileHelper.DeletePath(_areaFile);
            }

            string _content = FileHelper.ReadFirstLine(_areaFile, "GB2312");
            // Only the first line of the cache is read, and content counts as valid only if it
            // contains the start marker. Without the marker, the list is downloaded instead.
            if (_content.IndexOf("zxrdsoft_start$") < 0)
            {
                _content = FileHelper.DownloadText(_url, "GB2312");
                Thread.Sleep(100);
            }
            // The content is written to the cache only when it has the marker. Otherwise the user
            // sees a message and the grid is left as it was.
            if (_content.IndexOf("zxrdsoft_start$") >= 0)
            {
                FileHelper.WriteTextFile(_areaFile, _content, "GB2312");
            }
            else
            {
                MessageBox.Show("请双击，若不能加载下载地址，请检查一下网络！");
                return;
            }
            List<string> _lstLine = StringHelper.SplitToList(_content, 0, '$');
            List<string> lst3;
            List<SubjectRow> lstArea = new List<SubjectRow>();
            foreach (string _l in _lstLine)
            {
                // Each '$' record is split on '~' into name, level letter, code and info. Only
                // records whose code is longer than 3 characters are kept.
                lst3 = StringHelper.SplitToList(_l, 4, '~');
                if (lst3[2].Length > 3)
                {
                    string km1 = "";
                    km1 = StringHelper.ToStringOrDefault(lst3[0], "");
                    // Province codes below 900000 get a school-level suffix: "C" adds (初中) and "G"
                    // adds (高中). Other letters add nothing.
                    if (StringHelper.ToInt(_code) < 900000)
                    {
                        if (lst3[1] == "C")
                        {
                            km1 += "(初中)";
                        }
                        if (lst3[1] == "G")
                        {
                            km1 += "(高中)";
                        }
                    }
                    // Example: the fields "Math", "C", "1234", "u" under a code below 900000 give
                    // the name "Math(初中)" and areaPy "[1234]-<Math>-(初中)". restartExam later
                    // extracts "1234" from between the brackets.
                    lstArea.Add(new SubjectRow { areaName = km1, areaPy = "[" + lst3[2]+"]-<" + km1.Replace("(", ">-("), areaCode = lst3[2], areaInfo = lst3[3] });
                }
            }
            dGridAreaSoft.Visible = true;
            dGridAreaSoft.DataSource = lstArea;
            // Every bound column is hidden first, and then only areaName is shown. The other
            // columns stay in place so their cells can still be read by name.
            for (int i = 0; i < dGridAreaSoft.ColumnCount; i++)
            {
                dGridAreaSoft.Columns[i].Visible = false;
            }
            dGridAreaSoft.Columns["areaCode"].FillWeight = 1;
            dGridAreaSoft.Columns["areaPy"].FillWeight = 1;
            dGridAreaSoft.Columns["areaName"].Visible = true;
            dGridAreaSoft.Columns["areaName"].FillWeight = 20;
            dGridAreaSoft.Columns["areaName"].HeaderText = "请选择地区及级别";
            dGridAreaSoft.Columns["areaInfo"].FillWeight = 1;
            // This button column gives each row a "choose" button. dGridAreaSoft_CellClick tells
            // it apart from the other columns by its type.
            DataGridViewButtonColumn _btnColumn = new DataGridViewButtonColumn();
            _btnColumn.FillWeight = 15;
            _btnColumn.HeaderText = "选中科目";
            _btnColumn.UseColumnTextForButtonValue = true;
            _btnColumn.Text = "选择此科目";
            _btnColumn.Tag = dGridAreaSoft.Columns["areaInfo"];
            dGridAreaSoft.Columns.Add(_btnColumn);
        }
        private void dGridAreaSoft_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dg = (DataGridView)sender;
            // A click on the header row (index -1) is ignored. The download button is offered only
            // when IsTeacherVersion returns false.
            if (e.RowIndex >= 0)
            {
                if (new ExamFilePaths().IsTeacherVersion())
                {
                    btnSelKm.Visible = false;
                }
                else
                {
                    btnSelKm.Visible = true;
                }
                DataGridViewColumn _column = dg.Columns[e.ColumnIndex];
                string _areaName = StringHelper.ToSafeString(dg.Rows[e.RowIndex].Cells["areaName"].Value);
                lblKmmc.Text = _areaName;
                string _urlSoft = StringHelper.ToSafeString(dg.Rows[e.RowIndex].Cells["areaInfo"].Value);
                lblUrl.Text = _urlSoft;
                string _kmdm = StringHelper.ToSafeString(dg.Rows[e.RowIndex].Cells["areaPy"].Value);
                lblKmdm.Text = _kmdm;
                // A click on an ordinary cell only records the selection. Only the button column
                // writes the code file and switches the subject.
                if (_column is DataGridViewButtonColumn)//点击按钮事件  
                {
                    if (MessageBox.Show("你要选择 " + "【" + _areaName + "】" + " 软件吗？", "选择科目", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                    //配置路径
                    FileHelper.WriteTextFile(new ExamFilePaths().GetKmdmPath(), _kmdm, "GB2312");
                    restartExam();
                }


            }
        }
        private void btnSelKm_Click(object sender, EventArgs e)
        {
            // Works from the hidden labels, so it acts on the row clicked most recently. Before
            // any row is clicked, the labels still hold their designer text.
            string _onlyKm = lblKmmc.Text;
            if (MessageBox.Show("你要下载 " + "【" + _onlyKm + "】" + " 软件吗？", "下载软件", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            string _urlSoft = lblUrl.Text;
            //配置路径
            FileHelper.WriteTextFile(new ExamFilePaths().GetKmdmPath(), lblKmdm.Text, "GB2312");
            // The selection area is disabled while the download runs, and re-enabled at the end on
            // both outcomes.
            splitArea.Enabled = false;
            progressBar2.Visible = true;
            // The installer file is named after the subject's display name, trimmed, in the
            // startup folder.
            string _setupFile = Application.StartupPath + "\\" + _onlyKm.Trim() + ".exe";
            new FileHelper().DownloadFile(_urlSoft, _setupFile, progressBar2);
            progressBar2.Visible = false;
            AppConfig.SetStatusText("");
            // The downloaded installer is taken as a success only if the file exists. In that case
            // it is started and this form closes. Otherwise the home URL is opened for a manual
            // download.
            if (File.Exists(_setupFile))
            {
                Process.Start(_setupFile);
                FileHelper.KillProcessByName("zalnevik");
                Close();
            }
            else
            {
                MessageBox.Show("服务器忙碌或网络堵塞，不能自动下载。\r\n请点左下角按钮“" + AppConfig.GetBrandText() + "官网”手动下载。", "下载安装");
                Process.Start(AppConfig.GetHomeUrl());
            }
            splitArea.Enabled = true;
            progressBar2.Visible = false;
        }
        private void BtnClose_Click(object sender, EventArgs e)
        {
            restartExam();
        }
        /// <summary>
        /// Switches the exam client to the selected subject. The order matters: validate the code,
        /// check connectivity, download the subject's files and the face files, write the marker
        /// file, then close.
        /// </summary>
        private void restartExam()
        {
            AppConfig.SetSubjectCode(StringHelper.Between(lblKmdm.Text, "[", "]"));
            // The code must have at least 4 characters. Before any row is chosen, the label text
            // has no brackets, and the method stops here with a prompt.
            if (AppConfig.GetSubjectCode().Length < 4)
            {
                MessageBox.Show("请先选择科目！");
                return;
            }
            splitArea.Enabled = false;
            FileHelper.KillProcessByName("");
            AppConfig.SetConnectionString(new ClientBootstrap().GetConnStr("STUDENT"));
            AppConfig.SetConnectionStatus(ClientBootstrap.GetConSuccess(AppConfig.GetConnectionString(), 0));
            // If the connection status lacks "success", the web status is tried instead. Only when
            // both lack it does the method stop and ask for a manual restart.
            if (AppConfig.GetConnectionStatus().IndexOf("success") < 0)
            {
                AppConfig.SetWebStatus(ClientBootstrap.GetWebStatus(AppConfig.GetConnectionString(), 0));
                if (AppConfig.GetWebStatus().IndexOf("success") < 0)
                {
                    MessageBox.Show("考试科目已更改，请手动重启" + AppConfig.GetBrandText() + "考试系统。请点“确定”。");
                    return;
                }
            }
            // The subject code and then the downloaded file count are each logged as a separate
            // line.
            createLogDown(AppConfig.GetSubjectCode());
            int _count = new FileDownloader().downFileList(AppConfig.GetSubjectCode(), 0);
            createLogDown(_count.ToString());
            new ExamConfigLoader().ApplyTheme();
            int _faceCount = new FileDownloader().downFileList(AppConfig.face, 0);
            // The message ends with the subject file count and the face file count, joined by a
            // dot.
            MessageBox.Show("考试科目已更改，请重启" + AppConfig.GetBrandText() + "考试系统。请点“确定”。" + _count + "." + _faceCount);
            FileHelper.WriteTextFile(new ExamFilePaths().GetRar288899Path(), "zxrdsoftsetup", "GB2312");
            Close();
        }
        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void label2_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.mingyuan-edu.example");
        }

        /// <summary>
        /// 连接服务器
        /// </summary>
        private void lblJiao_Click(object sender, EventArgs e)
        {
            string _udpip = Application.StartupPath + "\\GallaroReceive.exe";
            if (!File.Exists(_udpip))
            {
                return;
            }
            Process psr = Process.Start(_udpip);
            psr.WaitForExit();//等待写入完毕
            Thread.Sleep(1000);
            _udpip = Application.StartupPath + "\\udpip.ini";
            string _correctIni = Application.StartupPath + "\\connect.ini";
            FileHelper.CopyFile(_udpip, _correctIni, true);//考点连接学生端 主机IP端口文件

            this.Close();
        }

        /// <summary>
        /// 记录下载日志
        /// </summary>
        private static void createLogDown(string area)
        {
            try
            {
                FileStream tpIpfs = new FileStream(Application.StartupPath + "\\tmpdata\\webdown1.ini", FileMode.Append);
                StreamWriter writert2 = new StreamWriter(tpIpfs);
                writert2.WriteLine(DateTime.Now.ToString() + "_areasel_" + area);
                writert2.Close();
                tpIpfs.Close();
            }
            catch
            {
            }
        }


        #region 生成容器
        /// <summary>
        /// Disposes the designer's component container before the base Form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three nested split panels: province buttons on the left, the subject grid at
        /// top right and the action buttons below it. The grid stays hidden until the first
        /// province is clicked, and btnSelKm stays hidden until a row is clicked.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblProvice = new Label();
            this.splitPrivce = new SplitContainer();
            this.label2 = new Label();
            this.lblJiao = new Label();
            this.label1 = new Label();
            this.lblKmdm = new Label();
            this.lblKmmc = new Label();
            this.lblUrl = new Label();
            this.splitArea = new SplitContainer();
            this.splitContainer1 = new SplitContainer();
            this.dGridAreaSoft = new DataGridView();
            this.btnExit = new Button();
            this.BtnClose = new Button();
            this.btnSelKm = new Button();
            this.progressBar2 = new ProgressBar();
            this.splitPrivce.Panel1.SuspendLayout();
            this.splitPrivce.Panel2.SuspendLayout();
            this.splitPrivce.SuspendLayout();
            this.splitArea.Panel1.SuspendLayout();
            this.splitArea.Panel2.SuspendLayout();
            this.splitArea.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGridAreaSoft)).BeginInit();
            this.SuspendLayout();
            // 
            // lblProvice
            // 
            this.lblProvice.AutoSize = true;
            this.lblProvice.ForeColor = System.Drawing.Color.Red;
            this.lblProvice.Location = new System.Drawing.Point(8, 9);
            this.lblProvice.Name = "lblProvice";
            this.lblProvice.Size = new System.Drawing.Size(149, 12);
            this.lblProvice.TabIndex = 0;
            this.lblProvice.Text = "请选择省市(按拼音排序)：";
            // 
            // splitPrivce
            // 
            this.splitPrivce.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitPrivce.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitPrivce.IsSplitterFixed = true;
            this.splitPrivce.Location = new System.Drawing.Point(0, 0);
            this.splitPrivce.Name = "splitPrivce";
            this.splitPrivce.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitPrivce.Panel1
            // 
            this.splitPrivce.Panel1.Controls.Add(this.lblProvice);
            // 
            // splitPrivce.Panel2
            // 
            this.splitPrivce.Panel2.Controls.Add(this.label2);
            this.splitPrivce.Panel2.Controls.Add(this.lblJiao);
            this.splitPrivce.Panel2.Controls.Add(this.label1);
            this.splitPrivce.Panel2.Controls.Add(this.lblKmdm);
            this.splitPrivce.Panel2.Controls.Add(this.lblKmmc);
            this.splitPrivce.Panel2.Controls.Add(this.lblUrl);
            this.splitPrivce.Size = new System.Drawing.Size(179, 403);
            this.splitPrivce.SplitterDistance = 36;
            this.splitPrivce.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label2.Location = new System.Drawing.Point(92, 333);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 31;
            this.label2.Text = "明远科教官网";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // lblJiao
            // 
            this.lblJiao.AutoSize = true;
            this.lblJiao.ForeColor = System.Drawing.Color.White;
            this.lblJiao.Location = new System.Drawing.Point(12, 342);
            this.lblJiao.Name = "lblJiao";
            this.lblJiao.Size = new System.Drawing.Size(65, 12);
            this.lblJiao.TabIndex = 30;
            this.lblJiao.Text = "连接服务器";
            this.lblJiao.Click += new System.EventHandler(this.lblJiao_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Yellow;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(12, 303);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 10;
            this.label1.Text = "共几个文件";
            this.label1.Visible = false;
            // 
            // lblKmdm
            // 
            this.lblKmdm.AutoSize = true;
            this.lblKmdm.Location = new System.Drawing.Point(56, 270);
            this.lblKmdm.Name = "lblKmdm";
            this.lblKmdm.Size = new System.Drawing.Size(107, 12);
            this.lblKmdm.TabIndex = 11;
            this.lblKmdm.Text = "lblKmdm当前选中的";
            this.lblKmdm.Visible = false;
            // 
            // lblKmmc
            // 
            this.lblKmmc.AutoSize = true;
            this.lblKmmc.Location = new System.Drawing.Point(56, 203);
            this.lblKmmc.Name = "lblKmmc";
            this.lblKmmc.Size = new System.Drawing.Size(113, 12);
            this.lblKmmc.TabIndex = 10;
            this.lblKmmc.Text = "科目名称当前选中的";
            this.lblKmmc.Visible = false;
            // 
            // lblUrl
            // 
            this.lblUrl.AutoSize = true;
            this.lblUrl.Location = new System.Drawing.Point(56, 240);
            this.lblUrl.Name = "lblUrl";
            this.lblUrl.Size = new System.Drawing.Size(101, 12);
            this.lblUrl.TabIndex = 9;
            this.lblUrl.Text = "lblUrl当前选中的";
            this.lblUrl.Visible = false;
            // 
            // splitArea
            // 
            this.splitArea.BackColor = System.Drawing.Color.White;
            this.splitArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitArea.Location = new System.Drawing.Point(0, 0);
            this.splitArea.Name = "splitArea";
            // 
            // splitArea.Panel1
            // 
            this.splitArea.Panel1.Controls.Add(this.splitPrivce);
            // 
            // splitArea.Panel2
            // 
            this.splitArea.Panel2.BackColor = System.Drawing.Color.White;
            this.splitArea.Panel2.Controls.Add(this.splitContainer1);
            this.splitArea.Panel2.Padding = new System.Windows.Forms.Padding(10, 0, 5, 0);
            this.splitArea.Size = new System.Drawing.Size(513, 403);
            this.splitArea.SplitterDistance = 179;
            this.splitArea.TabIndex = 11;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(10, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dGridAreaSoft);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.btnExit);
            this.splitContainer1.Panel2.Controls.Add(this.BtnClose);
            this.splitContainer1.Panel2.Controls.Add(this.btnSelKm);
            this.splitContainer1.Panel2.Controls.Add(this.progressBar2);
            this.splitContainer1.Size = new System.Drawing.Size(315, 403);
            this.splitContainer1.SplitterDistance = 333;
            this.splitContainer1.TabIndex = 10;
            // 
            // dGridAreaSoft
            // 
            this.dGridAreaSoft.AllowUserToAddRows = false;
            this.dGridAreaSoft.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.dGridAreaSoft.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dGridAreaSoft.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dGridAreaSoft.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.dGridAreaSoft.BackgroundColor = System.Drawing.Color.White;
            this.dGridAreaSoft.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dGridAreaSoft.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGridAreaSoft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGridAreaSoft.GridColor = System.Drawing.Color.CornflowerBlue;
            this.dGridAreaSoft.Location = new System.Drawing.Point(0, 0);
            this.dGridAreaSoft.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dGridAreaSoft.MultiSelect = false;
            this.dGridAreaSoft.Name = "dGridAreaSoft";
            this.dGridAreaSoft.ReadOnly = true;
            this.dGridAreaSoft.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dGridAreaSoft.RowHeadersVisible = false;
            this.dGridAreaSoft.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.dGridAreaSoft.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dGridAreaSoft.RowTemplate.Height = 23;
            this.dGridAreaSoft.ScrollBars = ScrollBars.Vertical;
            this.dGridAreaSoft.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dGridAreaSoft.Size = new System.Drawing.Size(315, 333);
            this.dGridAreaSoft.TabIndex = 9;
            this.dGridAreaSoft.Visible = false;
            this.dGridAreaSoft.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGridAreaSoft_CellClick);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(213, 29);
            this.btnExit.Margin = new System.Windows.Forms.Padding(0);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(93, 25);
            this.btnExit.TabIndex = 30;
            this.btnExit.Text = "关闭";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // BtnClose
            // 
            this.BtnClose.Location = new System.Drawing.Point(112, 29);
            this.BtnClose.Margin = new System.Windows.Forms.Padding(0);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(93, 25);
            this.BtnClose.TabIndex = 29;
            this.BtnClose.Text = "重启考试软件";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // btnSelKm
            // 
            this.btnSelKm.Location = new System.Drawing.Point(8, 29);
            this.btnSelKm.Margin = new System.Windows.Forms.Padding(0);
            this.btnSelKm.Name = "btnSelKm";
            this.btnSelKm.Size = new System.Drawing.Size(93, 25);
            this.btnSelKm.TabIndex = 27;
            this.btnSelKm.Text = "下载选中科目";
            this.btnSelKm.UseVisualStyleBackColor = true;
            this.btnSelKm.Visible = false;
            this.btnSelKm.Click += new System.EventHandler(this.btnSelKm_Click);
            // 
            // progressBar2
            // 
            this.progressBar2.Location = new System.Drawing.Point(8, 5);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(298, 19);
            this.progressBar2.TabIndex = 9;
            this.progressBar2.Visible = false;
            // 
            // FrmAreaSel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(513, 403);
            this.Controls.Add(this.splitArea);
            this.Name = "FrmAreaSel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "明远科教科目选择";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmAreaSoftSel_Load);
            this.splitPrivce.Panel1.ResumeLayout(false);
            this.splitPrivce.Panel1.PerformLayout();
            this.splitPrivce.Panel2.ResumeLayout(false);
            this.splitPrivce.Panel2.PerformLayout();
            this.splitPrivce.ResumeLayout(false);
            this.splitArea.Panel1.ResumeLayout(false);
            this.splitArea.Panel2.ResumeLayout(false);
            this.splitArea.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGridAreaSoft)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }

}
