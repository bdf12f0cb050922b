namespace MelroVik
{
    partial class Ribbon1 : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        public Ribbon1()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds timer1, so disposing it here stops the login-state polling along
            // with the ribbon.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base dispose runs whether or not disposing is true, so ribbon controls are
            // released even on the finalizer path.
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Ribbon1));
            this.tab1 = this.Factory.CreateRibbonTab();
            this.group1 = this.Factory.CreateRibbonGroup();
            this.tab2 = this.Factory.CreateRibbonTab();
            this.groupjc = this.Factory.CreateRibbonGroup();
            this.btnjc = this.Factory.CreateRibbonButton();
            this.btncuoci = this.Factory.CreateRibbonButton();
            this.btnxinci = this.Factory.CreateRibbonButton();
            this.button1 = this.Factory.CreateRibbonButton();
            this.btnwsbd = this.Factory.CreateRibbonButton();
            this.group2 = this.Factory.CreateRibbonGroup();
            this.btnfk = this.Factory.CreateRibbonButton();
            this.btnUsers = this.Factory.CreateRibbonButton();
            this.tab3 = this.Factory.CreateRibbonTab();
            this.group3 = this.Factory.CreateRibbonGroup();
            this.btnzdpb = this.Factory.CreateRibbonButton();
            this.btnxzmb = this.Factory.CreateRibbonButton();
            this.btnzwmb = this.Factory.CreateRibbonButton();
            this.group4 = this.Factory.CreateRibbonGroup();
            this.title = this.Factory.CreateRibbonButton();
            this.firsttitle = this.Factory.CreateRibbonButton();
            this.secondtitle = this.Factory.CreateRibbonButton();
            this.thirdtitle = this.Factory.CreateRibbonButton();
            this.content = this.Factory.CreateRibbonButton();
            this.luokuan = this.Factory.CreateRibbonButton();
            this.time = this.Factory.CreateRibbonButton();
            this.more = this.Factory.CreateRibbonButton();
            this.group5 = this.Factory.CreateRibbonGroup();
            this.btnwtfk = this.Factory.CreateRibbonButton();
            this.btnUser = this.Factory.CreateRibbonButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tab1.SuspendLayout();
            this.tab2.SuspendLayout();
            this.groupjc.SuspendLayout();
            this.group2.SuspendLayout();
            this.tab3.SuspendLayout();
            this.group3.SuspendLayout();
            this.group4.SuspendLayout();
            this.group5.SuspendLayout();
            // 
            // tab1
            // 
            this.tab1.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;
            this.tab1.Groups.Add(this.group1);
            this.tab1.Label = "TabAddIns";
            this.tab1.Name = "tab1";
            this.tab1.Visible = false;
            // 
            // group1
            // 
            this.group1.Label = "group1";
            this.group1.Name = "group1";
            // 
            // tab2
            // 
            this.tab2.Groups.Add(this.groupjc);
            this.tab2.Groups.Add(this.group2);
            this.tab2.Label = "智文纠错";
            this.tab2.Name = "tab2";
            // 
            // groupjc
            // 
            this.groupjc.Items.Add(this.btnjc);
            this.groupjc.Items.Add(this.btncuoci);
            this.groupjc.Items.Add(this.btnxinci);
            this.groupjc.Items.Add(this.button1);
            this.groupjc.Items.Add(this.btnwsbd);
            this.groupjc.Label = "纠错功能";
            this.groupjc.Name = "groupjc";
            // 
            // btnjc
            // 
            this.btnjc.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnjc.Image = global::MelroVik.Properties.Resources.m_01_jiucuo;
            this.btnjc.Label = " 智能纠错\r";
            this.btnjc.Name = "btnjc";
            this.btnjc.ShowImage = true;
            this.btnjc.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnjc_Click);
            // 
            // btncuoci
            // 
            this.btncuoci.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btncuoci.Image = global::MelroVik.Properties.Resources.m_02_cuociku;
            this.btncuoci.Label = " 错词库 \r";
            this.btncuoci.Name = "btncuoci";
            this.btncuoci.ShowImage = true;
            this.btncuoci.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btncuoci_Click);
            // 
            // btnxinci
            // 
            this.btnxinci.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnxinci.Image = global::MelroVik.Properties.Resources.m_04_xinciku;
            this.btnxinci.Label = " 白名单 \r";
            this.btnxinci.Name = "btnxinci";
            this.btnxinci.ShowImage = true;
            this.btnxinci.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnxinci_Click);
            // 
            // button1
            // 
            this.button1.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.button1.Image = global::MelroVik.Properties.Resources.m_03_minganci;
            this.button1.Label = " 敏感词 \r";
            this.button1.Name = "button1";
            this.button1.ShowImage = true;
            this.button1.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnmgc_Click);
            // 
            // btnwsbd
            // 
            this.btnwsbd.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnwsbd.Image = global::MelroVik.Properties.Resources.btnFileCompare;
            this.btnwsbd.Label = " 文书比对 \r";
            this.btnwsbd.Name = "btnwsbd";
            this.btnwsbd.ShowImage = true;
            this.btnwsbd.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnwsbd_Click);
            // 
            // group2
            // 
            this.group2.Items.Add(this.btnfk);
            this.group2.Items.Add(this.btnUsers);
            this.group2.Label = "其他";
            this.group2.Name = "group2";
            // 
            // btnfk
            // 
            this.btnfk.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnfk.Image = global::MelroVik.Properties.Resources.M_11_wentifankui;
            this.btnfk.Label = " 问题反馈\r";
            this.btnfk.Name = "btnfk";
            this.btnfk.ShowImage = true;
            this.btnfk.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnfk_Click);
            // 
            // btnUsers
            // 
            this.btnUsers.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnUsers.Image = global::MelroVik.Properties.Resources.M_12_yonghu;
            this.btnUsers.Label = " 用户  \r";
            this.btnUsers.Name = "btnUsers";
            this.btnUsers.ShowImage = true;
            this.btnUsers.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnUsers_Click);
            // 
            // tab3
            // 
            this.tab3.Groups.Add(this.group3);
            this.tab3.Groups.Add(this.group4);
            this.tab3.Groups.Add(this.group5);
            this.tab3.Label = "智文排版";
            this.tab3.Name = "tab3";
            // 
            // group3
            // 
            this.group3.Items.Add(this.btnzdpb);
            this.group3.Items.Add(this.btnxzmb);
            this.group3.Items.Add(this.btnzwmb);
            this.group3.Label = "模板管理";
            this.group3.Name = "group3";
            // 
            // btnzdpb
            // 
            this.btnzdpb.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnzdpb.Image = ((System.Drawing.Image)(resources.GetObject("btnzdpb.Image")));
            this.btnzdpb.Label = " 自动排版\r";
            this.btnzdpb.Name = "btnzdpb";
            this.btnzdpb.ShowImage = true;
            this.btnzdpb.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnzdpb_Click);
            // 
            // btnxzmb
            // 
            this.btnxzmb.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnxzmb.Image = global::MelroVik.Properties.Resources.M_01_xuanzemoban;
            this.btnxzmb.Label = " 选择模板\r";
            this.btnxzmb.Name = "btnxzmb";
            this.btnxzmb.ShowImage = true;
            this.btnxzmb.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnxzmb_Click);
            // 
            // btnzwmb
            // 
            this.btnzwmb.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnzwmb.Image = global::MelroVik.Properties.Resources.M_02_zhuanweimoban;
            this.btnzwmb.Label = " 转为模板\r";
            this.btnzwmb.Name = "btnzwmb";
            this.btnzwmb.ShowImage = true;
            this.btnzwmb.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnzwmb_Click);
            // 
            // group4
            // 
            this.group4.Items.Add(this.title);
            this.group4.Items.Add(this.firsttitle);
            this.group4.Items.Add(this.secondtitle);
            this.group4.Items.Add(this.thirdtitle);
            this.group4.Items.Add(this.content);
            this.group4.Items.Add(this.luokuan);
            this.group4.Items.Add(this.time);
            this.group4.Items.Add(this.more);
            this.group4.Label = "排版样式";
            this.group4.Name = "group4";
            // 
            // title
            // 
            this.title.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.title.Image = global::MelroVik.Properties.Resources.M_03_gwtitle;
            this.title.Label = " 文档标题  \r";
            this.title.Name = "title";
            this.title.ShowImage = true;
            this.title.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.title_Click);
            // 
            // firsttitle
            // 
            this.firsttitle.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.firsttitle.Image = global::MelroVik.Properties.Resources.M_04_yijibiaoti;
            this.firsttitle.Label = " 一级标题\r";
            this.firsttitle.Name = "firsttitle";
            this.firsttitle.ShowImage = true;
            this.firsttitle.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.firsttitle_Click);
            // 
            // secondtitle
            // 
            this.secondtitle.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.secondtitle.Image = global::MelroVik.Properties.Resources.M_05_erjibiaoti;
            this.secondtitle.Label = " 二级标题\r";
            this.secondtitle.Name = "secondtitle";
            this.secondtitle.ShowImage = true;
            this.secondtitle.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.secondtitle_Click);
            // 
            // thirdtitle
            // 
            this.thirdtitle.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.thirdtitle.Image = global::MelroVik.Properties.Resources.M_06_sanjibiaoti;
            this.thirdtitle.Label = " 三级标题\r";
            this.thirdtitle.Name = "thirdtitle";
            this.thirdtitle.ShowImage = true;
            this.thirdtitle.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.thirdtitle_Click);
            // 
            // content
            // 
            this.content.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.content.Image = global::MelroVik.Properties.Resources.M_07_zhengwengeshi;
            this.content.Label = " 正文格式\r";
            this.content.Name = "content";
            this.content.ShowImage = true;
            this.content.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.content_Click);
            // 
            // luokuan
            // 
            this.luokuan.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.luokuan.Image = global::MelroVik.Properties.Resources.M_08_luokuan;
            this.luokuan.Label = " 落款  \r";
            this.luokuan.Name = "luokuan";
            this.luokuan.ShowImage = true;
            this.luokuan.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.luokuan_Click);
            // 
            // time
            // 
            this.time.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.time.Image = global::MelroVik.Properties.Resources.M_09_riqigeshi;
            this.time.Label = " 日期格式\r";
            this.time.Name = "time";
            this.time.ShowImage = true;
            this.time.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.time_Click);
            // 
            // more
            // 
            this.more.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.more.Image = global::MelroVik.Properties.Resources.M_10_gengduo;
            this.more.Label = " 更多  \r";
            this.more.Name = "more";
            this.more.ShowImage = true;
            this.more.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.more_Click);
            // 
            // group5
            // 
            this.group5.Items.Add(this.btnwtfk);
            this.group5.Items.Add(this.btnUser);
            this.group5.Label = "其他";
            this.group5.Name = "group5";
            // 
            // btnwtfk
            // 
            this.btnwtfk.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnwtfk.Image = global::MelroVik.Properties.Resources.M_11_wentifankui;
            this.btnwtfk.Label = " 问题反馈\r";
            this.btnwtfk.Name = "btnwtfk";
            this.btnwtfk.ShowImage = true;
            this.btnwtfk.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnwtfk_Click);
            // 
            // btnUser
            // 
            this.btnUser.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnUser.Image = global::MelroVik.Properties.Resources.M_12_yonghu;
            this.btnUser.Label = " 用户  \r";
            this.btnUser.Name = "btnUser";
            this.btnUser.ShowImage = true;
            this.btnUser.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnUser_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 800;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Ribbon1
            // 
            this.Name = "Ribbon1";
            this.RibbonType = "Microsoft.Word.Document";
            this.Tabs.Add(this.tab1);
            this.Tabs.Add(this.tab2);
            this.Tabs.Add(this.tab3);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.Ribbon1_Load);
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            this.tab2.ResumeLayout(false);
            this.tab2.PerformLayout();
            this.groupjc.ResumeLayout(false);
            this.groupjc.PerformLayout();
            this.group2.ResumeLayout(false);
            this.group2.PerformLayout();
            this.tab3.ResumeLayout(false);
            this.tab3.PerformLayout();
            this.group3.ResumeLayout(false);
            this.group3.PerformLayout();
            this.group4.ResumeLayout(false);
            this.group4.PerformLayout();
            this.group5.ResumeLayout(false);
            this.group5.PerformLayout();

        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tab1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group1;
        private Microsoft.Office.Tools.Ribbon.RibbonTab tab2;
        private Microsoft.Office.Tools.Ribbon.RibbonTab tab3;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupjc;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnjc;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btncuoci;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnxinci;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnwsbd;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group2;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnfk;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group3;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group4;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnxzmb;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnzwmb;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton title;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton secondtitle;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton thirdtitle;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton content;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton luokuan;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton time;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton more;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group5;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnwtfk;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnUser;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnUsers;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton firsttitle;
        /// <summary>
        /// This field is public, unlike the other controls, so code outside the ribbon can reach
        /// the timer.
        /// </summary>
        public  System.Windows.Forms.Timer timer1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnzdpb;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button1;
    }

    partial class ThisRibbonCollection
    {
        /// <summary>
        /// This is the typed accessor other code uses to reach this ribbon instance.
        /// </summary>
        internal Ribbon1 Ribbon1
        {
            get { return this.GetRibbon<Ribbon1>(); }
        }
    }
}
