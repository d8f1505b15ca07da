namespace Collection
{
    partial class Collection
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Collection));
            this.GetSource = new System.Windows.Forms.Button();
            this.SourceCode = new System.Windows.Forms.RichTextBox();
            this.titleLa = new System.Windows.Forms.Label();
            this.listLa = new System.Windows.Forms.Label();
            this.lists = new System.Windows.Forms.RichTextBox();
            this.TitleStart = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.TitleEnd = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ListStart = new System.Windows.Forms.TextBox();
            this.ListEnd = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.WriterStart = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.WriterEnd = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.TimeStart = new System.Windows.Forms.TextBox();
            this.TimeEnd = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.Writer = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.WriteTime = new System.Windows.Forms.TextBox();
            this.Title = new System.Windows.Forms.TextBox();
            this.GetList = new System.Windows.Forms.Button();
            this.GetArticle = new System.Windows.Forms.Button();
            this.ListUrl = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.ContentStart = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.ContentEnd = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.UrlStart = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.UrlEnd = new System.Windows.Forms.TextBox();
            this.GetUrl = new System.Windows.Forms.Button();
            this.skinEngine1 = new Sunisoft.IrisSkin.SkinEngine(((System.ComponentModel.Component)(this)));
            this.label18 = new System.Windows.Forms.Label();
            this.BianMa = new System.Windows.Forms.ComboBox();
            this.NumCount = new System.Windows.Forms.Label();
            this.DataConnTest = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.DataConnType = new System.Windows.Forms.ComboBox();
            this.DataUser = new System.Windows.Forms.TextBox();
            this.DataPass = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.DataLa = new System.Windows.Forms.Label();
            this.DataPath = new System.Windows.Forms.TextBox();
            this.OpenFile = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.DBName = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.TableField = new System.Windows.Forms.GroupBox();
            this.TableContent = new System.Windows.Forms.TextBox();
            this.TableTime = new System.Windows.Forms.TextBox();
            this.TableWriter = new System.Windows.Forms.TextBox();
            this.TableTitle = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.TableName = new System.Windows.Forms.TextBox();
            this.Err = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.ErrText = new System.Windows.Forms.RichTextBox();
            this.ErrSql = new System.Windows.Forms.RichTextBox();
            this.SaveConfig = new System.Windows.Forms.Button();
            this.label30 = new System.Windows.Forms.Label();
            this.ConfigName = new System.Windows.Forms.ComboBox();
            this.ReadConfig = new System.Windows.Forms.Button();
            this.DelConfig = new System.Windows.Forms.Button();
            this.CollectionBar = new System.Windows.Forms.ProgressBar();
            this.TitleRepeat = new System.Windows.Forms.Label();
            this.DefaultData = new System.Windows.Forms.Button();
            this.StopGet = new System.Windows.Forms.Button();
            this.ContentText = new System.Windows.Forms.RichTextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.TableField.SuspendLayout();
            this.SuspendLayout();
            // 
            // GetSource
            // 
            this.GetSource.Enabled = false;
            this.GetSource.Location = new System.Drawing.Point(14, 124);
            this.GetSource.Name = "GetSource";
            this.GetSource.Size = new System.Drawing.Size(75, 23);
            this.GetSource.TabIndex = 13;
            this.GetSource.Text = "提取源码";
            this.GetSource.UseVisualStyleBackColor = true;
            this.GetSource.Click += new System.EventHandler(this.GetSource_Click);
            // 
            // SourceCode
            // 
            this.SourceCode.Location = new System.Drawing.Point(57, 153);
            this.SourceCode.Name = "SourceCode";
            this.SourceCode.Size = new System.Drawing.Size(757, 182);
            this.SourceCode.TabIndex = 31;
            this.SourceCode.Text = "";
            // 
            // titleLa
            // 
            this.titleLa.AutoSize = true;
            this.titleLa.Location = new System.Drawing.Point(332, 531);
            this.titleLa.Name = "titleLa";
            this.titleLa.Size = new System.Drawing.Size(65, 12);
            this.titleLa.TabIndex = 3;
            this.titleLa.Text = "文章标题：";
            // 
            // listLa
            // 
            this.listLa.AutoSize = true;
            this.listLa.Location = new System.Drawing.Point(7, 370);
            this.listLa.Name = "listLa";
            this.listLa.Size = new System.Drawing.Size(41, 12);
            this.listLa.TabIndex = 4;
            this.listLa.Text = "列表：";
            // 
            // lists
            // 
            this.lists.Location = new System.Drawing.Point(54, 370);
            this.lists.Name = "lists";
            this.lists.Size = new System.Drawing.Size(757, 91);
            this.lists.TabIndex = 32;
            this.lists.Text = "";
            this.lists.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.lists_LinkClicked);
            // 
            // TitleStart
            // 
            this.TitleStart.Location = new System.Drawing.Point(105, 467);
            this.TitleStart.Name = "TitleStart";
            this.TitleStart.Size = new System.Drawing.Size(100, 21);
            this.TitleStart.TabIndex = 20;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 470);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "标题开始源码：";
            // 
            // TitleEnd
            // 
            this.TitleEnd.Location = new System.Drawing.Point(310, 467);
            this.TitleEnd.Name = "TitleEnd";
            this.TitleEnd.Size = new System.Drawing.Size(100, 21);
            this.TitleEnd.TabIndex = 21;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(215, 470);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 9;
            this.label2.Text = "标题结束源码：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(103, 129);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 12);
            this.label3.TabIndex = 10;
            this.label3.Text = "列表开始源码：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(332, 129);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 12);
            this.label4.TabIndex = 11;
            this.label4.Text = "列表结束源码：";
            // 
            // ListStart
            // 
            this.ListStart.Location = new System.Drawing.Point(198, 126);
            this.ListStart.Name = "ListStart";
            this.ListStart.Size = new System.Drawing.Size(128, 21);
            this.ListStart.TabIndex = 14;
            // 
            // ListEnd
            // 
            this.ListEnd.Location = new System.Drawing.Point(418, 124);
            this.ListEnd.Name = "ListEnd";
            this.ListEnd.Size = new System.Drawing.Size(132, 21);
            this.ListEnd.TabIndex = 15;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 156);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 14;
            this.label5.Text = "源码：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(416, 470);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(89, 12);
            this.label6.TabIndex = 15;
            this.label6.Text = "作者开始源码：";
            // 
            // WriterStart
            // 
            this.WriterStart.Location = new System.Drawing.Point(511, 467);
            this.WriterStart.Name = "WriterStart";
            this.WriterStart.Size = new System.Drawing.Size(100, 21);
            this.WriterStart.TabIndex = 22;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(617, 470);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(89, 12);
            this.label7.TabIndex = 17;
            this.label7.Text = "作者结束源码：";
            // 
            // WriterEnd
            // 
            this.WriterEnd.Location = new System.Drawing.Point(712, 467);
            this.WriterEnd.Name = "WriterEnd";
            this.WriterEnd.Size = new System.Drawing.Size(100, 21);
            this.WriterEnd.TabIndex = 23;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 502);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(89, 12);
            this.label8.TabIndex = 19;
            this.label8.Text = "时间开始源码：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(215, 502);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(89, 12);
            this.label9.TabIndex = 20;
            this.label9.Text = "时间结束源码：";
            // 
            // TimeStart
            // 
            this.TimeStart.Location = new System.Drawing.Point(105, 499);
            this.TimeStart.Name = "TimeStart";
            this.TimeStart.Size = new System.Drawing.Size(100, 21);
            this.TimeStart.TabIndex = 24;
            // 
            // TimeEnd
            // 
            this.TimeEnd.Location = new System.Drawing.Point(310, 499);
            this.TimeEnd.Name = "TimeEnd";
            this.TimeEnd.Size = new System.Drawing.Size(100, 21);
            this.TimeEnd.TabIndex = 25;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(509, 531);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 23;
            this.label10.Text = "文章作者：";
            // 
            // Writer
            // 
            this.Writer.Location = new System.Drawing.Point(584, 528);
            this.Writer.Name = "Writer";
            this.Writer.Size = new System.Drawing.Size(75, 21);
            this.Writer.TabIndex = 29;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(665, 531);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 12);
            this.label11.TabIndex = 25;
            this.label11.Text = "文章时间：";
            // 
            // WriteTime
            // 
            this.WriteTime.Location = new System.Drawing.Point(736, 528);
            this.WriteTime.Name = "WriteTime";
            this.WriteTime.Size = new System.Drawing.Size(75, 21);
            this.WriteTime.TabIndex = 30;
            // 
            // Title
            // 
            this.Title.Location = new System.Drawing.Point(403, 528);
            this.Title.Name = "Title";
            this.Title.Size = new System.Drawing.Size(100, 21);
            this.Title.TabIndex = 28;
            // 
            // GetList
            // 
            this.GetList.Enabled = false;
            this.GetList.Location = new System.Drawing.Point(556, 124);
            this.GetList.Name = "GetList";
            this.GetList.Size = new System.Drawing.Size(75, 23);
            this.GetList.TabIndex = 16;
            this.GetList.Text = "提取列表";
            this.GetList.UseVisualStyleBackColor = true;
            this.GetList.Click += new System.EventHandler(this.GetList_Click);
            // 
            // GetArticle
            // 
            this.GetArticle.Enabled = false;
            this.GetArticle.Location = new System.Drawing.Point(9, 523);
            this.GetArticle.Name = "GetArticle";
            this.GetArticle.Size = new System.Drawing.Size(40, 33);
            this.GetArticle.TabIndex = 27;
            this.GetArticle.Text = "提取文章";
            this.GetArticle.UseVisualStyleBackColor = true;
            this.GetArticle.Click += new System.EventHandler(this.GetArticle_Click);
            // 
            // ListUrl
            // 
            this.ListUrl.Location = new System.Drawing.Point(105, 6);
            this.ListUrl.Name = "ListUrl";
            this.ListUrl.Size = new System.Drawing.Size(526, 21);
            this.ListUrl.TabIndex = 0;
            this.ListUrl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ListUrl_KeyDown);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 11);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(89, 12);
            this.label12.TabIndex = 31;
            this.label12.Text = "输入列表地址：";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(416, 502);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(89, 12);
            this.label13.TabIndex = 32;
            this.label13.Text = "内容开始源码：";
            // 
            // ContentStart
            // 
            this.ContentStart.Location = new System.Drawing.Point(511, 499);
            this.ContentStart.Name = "ContentStart";
            this.ContentStart.Size = new System.Drawing.Size(100, 21);
            this.ContentStart.TabIndex = 26;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(617, 502);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(89, 12);
            this.label14.TabIndex = 34;
            this.label14.Text = "内容结束源码：";
            // 
            // ContentEnd
            // 
            this.ContentEnd.Location = new System.Drawing.Point(711, 499);
            this.ContentEnd.Name = "ContentEnd";
            this.ContentEnd.Size = new System.Drawing.Size(100, 21);
            this.ContentEnd.TabIndex = 27;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(12, 558);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(41, 12);
            this.label15.TabIndex = 36;
            this.label15.Text = "内容页";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(101, 346);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(89, 12);
            this.label16.TabIndex = 38;
            this.label16.Text = "链接开始源码：";
            // 
            // UrlStart
            // 
            this.UrlStart.Location = new System.Drawing.Point(198, 341);
            this.UrlStart.Name = "UrlStart";
            this.UrlStart.Size = new System.Drawing.Size(128, 21);
            this.UrlStart.TabIndex = 17;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(328, 346);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(89, 12);
            this.label17.TabIndex = 40;
            this.label17.Text = "链接结束源码：";
            // 
            // UrlEnd
            // 
            this.UrlEnd.Location = new System.Drawing.Point(418, 341);
            this.UrlEnd.Name = "UrlEnd";
            this.UrlEnd.Size = new System.Drawing.Size(132, 21);
            this.UrlEnd.TabIndex = 18;
            // 
            // GetUrl
            // 
            this.GetUrl.Enabled = false;
            this.GetUrl.Location = new System.Drawing.Point(556, 339);
            this.GetUrl.Name = "GetUrl";
            this.GetUrl.Size = new System.Drawing.Size(75, 23);
            this.GetUrl.TabIndex = 19;
            this.GetUrl.Text = "提取链接";
            this.GetUrl.UseVisualStyleBackColor = true;
            this.GetUrl.Click += new System.EventHandler(this.GetUrl_Click);
            // 
            // skinEngine1
            // 
            this.skinEngine1.SerialNumber = "";
            this.skinEngine1.SkinFile = null;
            this.skinEngine1.SkinStreamMain = ((System.IO.Stream)(resources.GetObject("skinEngine1.SkinStreamMain")));
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(641, 11);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(89, 12);
            this.label18.TabIndex = 43;
            this.label18.Text = "选择页面编码：";
            // 
            // BianMa
            // 
            this.BianMa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BianMa.FormattingEnabled = true;
            this.BianMa.Items.AddRange(new object[] {
            "Default",
            "UTF8"});
            this.BianMa.Location = new System.Drawing.Point(736, 8);
            this.BianMa.Name = "BianMa";
            this.BianMa.Size = new System.Drawing.Size(78, 20);
            this.BianMa.TabIndex = 1;
            // 
            // NumCount
            // 
            this.NumCount.AutoSize = true;
            this.NumCount.Location = new System.Drawing.Point(59, 523);
            this.NumCount.Name = "NumCount";
            this.NumCount.Size = new System.Drawing.Size(53, 12);
            this.NumCount.TabIndex = 45;
            this.NumCount.Text = "采集数：";
            // 
            // DataConnTest
            // 
            this.DataConnTest.Location = new System.Drawing.Point(556, 96);
            this.DataConnTest.Name = "DataConnTest";
            this.DataConnTest.Size = new System.Drawing.Size(75, 23);
            this.DataConnTest.TabIndex = 8;
            this.DataConnTest.Text = "测试连接";
            this.DataConnTest.UseVisualStyleBackColor = true;
            this.DataConnTest.Click += new System.EventHandler(this.DataConnTest_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(20, 71);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(77, 12);
            this.label19.TabIndex = 47;
            this.label19.Text = "数据库类型：";
            // 
            // DataConnType
            // 
            this.DataConnType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DataConnType.FormattingEnabled = true;
            this.DataConnType.Items.AddRange(new object[] {
            "Access",
            "SqlServer",
            "MySql",
            "文本文档"});
            this.DataConnType.Location = new System.Drawing.Point(103, 68);
            this.DataConnType.Name = "DataConnType";
            this.DataConnType.Size = new System.Drawing.Size(101, 20);
            this.DataConnType.TabIndex = 2;
            this.DataConnType.SelectedIndexChanged += new System.EventHandler(this.DataConnType_SelectedIndexChanged);
            // 
            // DataUser
            // 
            this.DataUser.Location = new System.Drawing.Point(369, 97);
            this.DataUser.Name = "DataUser";
            this.DataUser.Size = new System.Drawing.Size(65, 21);
            this.DataUser.TabIndex = 6;
            // 
            // DataPass
            // 
            this.DataPass.Location = new System.Drawing.Point(485, 97);
            this.DataPass.Name = "DataPass";
            this.DataPass.Size = new System.Drawing.Size(65, 21);
            this.DataPass.TabIndex = 7;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(310, 100);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 51;
            this.label20.Text = "用户名：";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(440, 101);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(41, 12);
            this.label21.TabIndex = 52;
            this.label21.Text = "密码：";
            // 
            // DataLa
            // 
            this.DataLa.AutoSize = true;
            this.DataLa.Location = new System.Drawing.Point(215, 71);
            this.DataLa.Name = "DataLa";
            this.DataLa.Size = new System.Drawing.Size(53, 12);
            this.DataLa.TabIndex = 53;
            this.DataLa.Text = "服务器IP";
            // 
            // DataPath
            // 
            this.DataPath.Location = new System.Drawing.Point(293, 68);
            this.DataPath.Name = "DataPath";
            this.DataPath.Size = new System.Drawing.Size(257, 21);
            this.DataPath.TabIndex = 3;
            // 
            // OpenFile
            // 
            this.OpenFile.Location = new System.Drawing.Point(556, 66);
            this.OpenFile.Name = "OpenFile";
            this.OpenFile.Size = new System.Drawing.Size(75, 23);
            this.OpenFile.TabIndex = 55;
            this.OpenFile.Text = "选择路径";
            this.OpenFile.UseVisualStyleBackColor = true;
            this.OpenFile.Visible = false;
            this.OpenFile.Click += new System.EventHandler(this.OpenFile_Click);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(34, 101);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(65, 12);
            this.label22.TabIndex = 56;
            this.label22.Text = "数据库名：";
            // 
            // DBName
            // 
            this.DBName.Location = new System.Drawing.Point(105, 97);
            this.DBName.Name = "DBName";
            this.DBName.Size = new System.Drawing.Size(65, 21);
            this.DBName.TabIndex = 4;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(12, 579);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(41, 12);
            this.label23.TabIndex = 58;
            this.label23.Text = "源码：";
            // 
            // TableField
            // 
            this.TableField.Controls.Add(this.TableContent);
            this.TableField.Controls.Add(this.TableTime);
            this.TableField.Controls.Add(this.TableWriter);
            this.TableField.Controls.Add(this.TableTitle);
            this.TableField.Controls.Add(this.label27);
            this.TableField.Controls.Add(this.label26);
            this.TableField.Controls.Add(this.label25);
            this.TableField.Controls.Add(this.label24);
            this.TableField.Location = new System.Drawing.Point(637, 34);
            this.TableField.Name = "TableField";
            this.TableField.Size = new System.Drawing.Size(177, 113);
            this.TableField.TabIndex = 59;
            this.TableField.TabStop = false;
            this.TableField.Text = "数据库字段";
            this.TableField.Visible = false;
            // 
            // TableContent
            // 
            this.TableContent.Location = new System.Drawing.Point(71, 87);
            this.TableContent.Name = "TableContent";
            this.TableContent.Size = new System.Drawing.Size(100, 21);
            this.TableContent.TabIndex = 12;
            // 
            // TableTime
            // 
            this.TableTime.Location = new System.Drawing.Point(71, 62);
            this.TableTime.Name = "TableTime";
            this.TableTime.Size = new System.Drawing.Size(100, 21);
            this.TableTime.TabIndex = 11;
            // 
            // TableWriter
            // 
            this.TableWriter.Location = new System.Drawing.Point(71, 37);
            this.TableWriter.Name = "TableWriter";
            this.TableWriter.Size = new System.Drawing.Size(100, 21);
            this.TableWriter.TabIndex = 10;
            // 
            // TableTitle
            // 
            this.TableTitle.Location = new System.Drawing.Point(71, 12);
            this.TableTitle.Name = "TableTitle";
            this.TableTitle.Size = new System.Drawing.Size(100, 21);
            this.TableTitle.TabIndex = 9;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(6, 92);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(65, 12);
            this.label27.TabIndex = 3;
            this.label27.Text = "内容字段：";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(6, 67);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(65, 12);
            this.label26.TabIndex = 2;
            this.label26.Text = "时间字段：";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(6, 42);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(65, 12);
            this.label25.TabIndex = 1;
            this.label25.Text = "作者字段：";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(6, 17);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(65, 12);
            this.label24.TabIndex = 0;
            this.label24.Text = "标题字段：";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(183, 101);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(41, 12);
            this.label28.TabIndex = 60;
            this.label28.Text = "表名：";
            // 
            // TableName
            // 
            this.TableName.Location = new System.Drawing.Point(233, 97);
            this.TableName.Name = "TableName";
            this.TableName.Size = new System.Drawing.Size(65, 21);
            this.TableName.TabIndex = 5;
            // 
            // Err
            // 
            this.Err.AutoSize = true;
            this.Err.Location = new System.Drawing.Point(128, 523);
            this.Err.Name = "Err";
            this.Err.Size = new System.Drawing.Size(53, 12);
            this.Err.TabIndex = 62;
            this.Err.Text = "错误数：";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(12, 685);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(41, 12);
            this.label29.TabIndex = 63;
            this.label29.Text = "错误：";
            // 
            // ErrText
            // 
            this.ErrText.Location = new System.Drawing.Point(54, 679);
            this.ErrText.Name = "ErrText";
            this.ErrText.Size = new System.Drawing.Size(356, 87);
            this.ErrText.TabIndex = 34;
            this.ErrText.Text = "";
            this.ErrText.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.ErrText_LinkClicked);
            // 
            // ErrSql
            // 
            this.ErrSql.Location = new System.Drawing.Point(418, 679);
            this.ErrSql.Name = "ErrSql";
            this.ErrSql.Size = new System.Drawing.Size(396, 87);
            this.ErrSql.TabIndex = 35;
            this.ErrSql.Text = "";
            // 
            // SaveConfig
            // 
            this.SaveConfig.Location = new System.Drawing.Point(330, 33);
            this.SaveConfig.Name = "SaveConfig";
            this.SaveConfig.Size = new System.Drawing.Size(75, 23);
            this.SaveConfig.TabIndex = 64;
            this.SaveConfig.Text = "保存规则";
            this.SaveConfig.UseVisualStyleBackColor = true;
            this.SaveConfig.Click += new System.EventHandler(this.SaveConfig_Click);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(34, 38);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(65, 12);
            this.label30.TabIndex = 65;
            this.label30.Text = "规则名称：";
            // 
            // ConfigName
            // 
            this.ConfigName.FormattingEnabled = true;
            this.ConfigName.Location = new System.Drawing.Point(103, 35);
            this.ConfigName.Name = "ConfigName";
            this.ConfigName.Size = new System.Drawing.Size(121, 20);
            this.ConfigName.TabIndex = 66;
            // 
            // ReadConfig
            // 
            this.ReadConfig.Location = new System.Drawing.Point(230, 33);
            this.ReadConfig.Name = "ReadConfig";
            this.ReadConfig.Size = new System.Drawing.Size(75, 23);
            this.ReadConfig.TabIndex = 67;
            this.ReadConfig.Text = "读取规则";
            this.ReadConfig.UseVisualStyleBackColor = true;
            this.ReadConfig.Click += new System.EventHandler(this.ReadConfig_Click);
            // 
            // DelConfig
            // 
            this.DelConfig.Location = new System.Drawing.Point(430, 33);
            this.DelConfig.Name = "DelConfig";
            this.DelConfig.Size = new System.Drawing.Size(75, 23);
            this.DelConfig.TabIndex = 68;
            this.DelConfig.Text = "删除规则";
            this.DelConfig.UseVisualStyleBackColor = true;
            this.DelConfig.Click += new System.EventHandler(this.DelConfig_Click);
            // 
            // CollectionBar
            // 
            this.CollectionBar.Location = new System.Drawing.Point(61, 538);
            this.CollectionBar.Name = "CollectionBar";
            this.CollectionBar.Size = new System.Drawing.Size(226, 14);
            this.CollectionBar.TabIndex = 69;
            // 
            // TitleRepeat
            // 
            this.TitleRepeat.AutoSize = true;
            this.TitleRepeat.Location = new System.Drawing.Point(203, 523);
            this.TitleRepeat.Name = "TitleRepeat";
            this.TitleRepeat.Size = new System.Drawing.Size(77, 12);
            this.TitleRepeat.TabIndex = 70;
            this.TitleRepeat.Text = "标题重复数：";
            // 
            // DefaultData
            // 
            this.DefaultData.Location = new System.Drawing.Point(530, 33);
            this.DefaultData.Name = "DefaultData";
            this.DefaultData.Size = new System.Drawing.Size(101, 23);
            this.DefaultData.TabIndex = 71;
            this.DefaultData.Text = "使用默认数据库";
            this.DefaultData.UseVisualStyleBackColor = true;
            this.DefaultData.Click += new System.EventHandler(this.DefaultData_Click);
            // 
            // StopGet
            // 
            this.StopGet.Location = new System.Drawing.Point(293, 523);
            this.StopGet.Name = "StopGet";
            this.StopGet.Size = new System.Drawing.Size(40, 33);
            this.StopGet.TabIndex = 72;
            this.StopGet.Text = "停止采集";
            this.StopGet.UseVisualStyleBackColor = true;
            this.StopGet.Click += new System.EventHandler(this.StopGet_Click);
            // 
            // ContentText
            // 
            this.ContentText.Location = new System.Drawing.Point(54, 558);
            this.ContentText.Name = "ContentText";
            this.ContentText.Size = new System.Drawing.Size(760, 115);
            this.ContentText.TabIndex = 73;
            this.ContentText.Text = "";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(665, 776);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(149, 12);
            this.label32.TabIndex = 76;
            this.label32.Text = "By:示例作者 QQ：12345678";
            // 
            // Collection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(822, 797);
            this.Controls.Add(this.label32);
            this.Controls.Add(this.ContentText);
            this.Controls.Add(this.StopGet);
            this.Controls.Add(this.DefaultData);
            this.Controls.Add(this.TitleRepeat);
            this.Controls.Add(this.CollectionBar);
            this.Controls.Add(this.DelConfig);
            this.Controls.Add(this.ReadConfig);
            this.Controls.Add(this.ConfigName);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.SaveConfig);
            this.Controls.Add(this.ErrSql);
            this.Controls.Add(this.ErrText);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.Err);
            this.Controls.Add(this.TableName);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.TableField);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.DBName);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.OpenFile);
            this.Controls.Add(this.DataPath);
            this.Controls.Add(this.DataLa);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.DataPass);
            this.Controls.Add(this.DataUser);
            this.Controls.Add(this.DataConnType);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.DataConnTest);
            this.Controls.Add(this.NumCount);
            this.Controls.Add(this.BianMa);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.GetUrl);
            this.Controls.Add(this.UrlEnd);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.UrlStart);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.ContentEnd);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.ContentStart);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.ListUrl);
            this.Controls.Add(this.GetArticle);
            this.Controls.Add(this.GetList);
            this.Controls.Add(this.Title);
            this.Controls.Add(this.WriteTime);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.Writer);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.TimeEnd);
            this.Controls.Add(this.TimeStart);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.WriterEnd);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.WriterStart);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.ListEnd);
            this.Controls.Add(this.ListStart);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.TitleEnd);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TitleStart);
            this.Controls.Add(this.lists);
            this.Controls.Add(this.listLa);
            this.Controls.Add(this.titleLa);
            this.Controls.Add(this.SourceCode);
            this.Controls.Add(this.GetSource);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Collection";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "采集程序 V1.0";
            this.Load += new System.EventHandler(this.Collection_Load);
            this.TableField.ResumeLayout(false);
            this.TableField.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button GetSource;
        private System.Windows.Forms.RichTextBox SourceCode;
        private System.Windows.Forms.Label titleLa;
        private System.Windows.Forms.Label listLa;
        private System.Windows.Forms.RichTextBox lists;
        private System.Windows.Forms.TextBox TitleStart;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TitleEnd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox ListStart;
        private System.Windows.Forms.TextBox ListEnd;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox WriterStart;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox WriterEnd;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox TimeStart;
        private System.Windows.Forms.TextBox TimeEnd;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox Writer;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox WriteTime;
        private System.Windows.Forms.TextBox Title;
        private System.Windows.Forms.Button GetList;
        private System.Windows.Forms.Button GetArticle;
        private System.Windows.Forms.TextBox ListUrl;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox ContentStart;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox ContentEnd;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox UrlStart;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox UrlEnd;
        private System.Windows.Forms.Button GetUrl;
        private Sunisoft.IrisSkin.SkinEngine skinEngine1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox BianMa;
        private System.Windows.Forms.Label NumCount;
        private System.Windows.Forms.Button DataConnTest;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox DataConnType;
        private System.Windows.Forms.TextBox DataUser;
        private System.Windows.Forms.TextBox DataPass;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label DataLa;
        private System.Windows.Forms.TextBox DataPath;
        private System.Windows.Forms.Button OpenFile;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox DBName;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.GroupBox TableField;
        private System.Windows.Forms.TextBox TableContent;
        private System.Windows.Forms.TextBox TableTime;
        private System.Windows.Forms.TextBox TableWriter;
        private System.Windows.Forms.TextBox TableTitle;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox TableName;
        private System.Windows.Forms.Label Err;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.RichTextBox ErrText;
        private System.Windows.Forms.RichTextBox ErrSql;
        private System.Windows.Forms.Button SaveConfig;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.ComboBox ConfigName;
        private System.Windows.Forms.Button ReadConfig;
        private System.Windows.Forms.Button DelConfig;
        private System.Windows.Forms.ProgressBar CollectionBar;
        private System.Windows.Forms.Label TitleRepeat;
        private System.Windows.Forms.Button DefaultData;
        private System.Windows.Forms.Button StopGet;
        private System.Windows.Forms.RichTextBox ContentText;
        private System.Windows.Forms.Label label32;
    }
}
