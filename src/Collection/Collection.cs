/*
 * Scrapes articles from a web site into a chosen store. The user fetches a list page, cuts a
 * region of it between two markers, and pulls link addresses out of that region between a second
 * pair of markers. Relative links are resolved against Urladdress and ListUrl, and the results go
 * into the shared list. GetArticle_Click starts getCHtml on threadGetCHtml, which downloads each
 * linked page and cuts its title, author, time and content between their markers. It then inserts
 * or updates a row in SQL Server, MySQL or Access, or writes a text file. Buttons unlock in that
 * order, and rules holding all markers and store settings live in config.mdb beside the program.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Data.SqlClient;
using System.Data.OleDb;
using MySql.Data.MySqlClient;
using Sunisoft.IrisSkin;
using System.Management;
using System.Threading;
using ADOX;
using System.Runtime.InteropServices;


namespace Collection
{
    public partial class Collection : Form
    {
        /// <summary>
        /// 文章源代码
        /// </summary>
        private string ArtContent;
        /// <summary>
        /// 线程
        /// </summary>
        private Thread threadGetCHtml;
        /// <summary>
        /// 列表页所在站点地址
        /// </summary>
        private string Urladdress = "";
        /// <summary>
        /// 链接列表
        /// </summary>
        private ArrayList list = new ArrayList();
        /// <summary>
        /// 构造
        /// </summary>
        public Collection()
        {
            // Builds and wires every control from the designer part. Collection_Load runs later,
            // when the form loads, so control defaults are set there rather than here.
            this.InitializeComponent();
        }

        /// <summary>
        /// 第一次加载软件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Collection_Load(object sender, EventArgs e)
        {
            // Cross-thread checks are turned off because getHtml and getCHtml run on worker
            // threads and read controls there. They hand their writes to the form's thread with
            // Invoke: Mono's Windows Forms corrupts memory or hangs when controls are written from
            // two threads at once.
            Control.CheckForIllegalCrossThreadCalls = false;
            // Selecting "Default" makes getHtml and getCHtml decode pages with the system's ANSI
            // code page; the other item, UTF8, decodes them as UTF-8.
            this.BianMa.SelectedItem = "Default";
            // Changing the store type from nothing to Access fires
            // DataConnType_SelectedIndexChanged. That shows the path button and the field group,
            // makes DataPath read-only, and clears path, user and password.
            this.DataConnType.SelectedItem = "Access";
            // Fills the rule list from config.mdb in the startup folder; if that file can't be
            // opened, the exception leaves Load at this point.
            this.bindConfig();
        }
        /// <summary>
        /// 提取源码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetSource_Click(object sender, EventArgs e)
        {
            // Only an empty box is refused. Any other text, even one that isn't an address, goes
            // on to the download, and getHtml shows its error.
            if (ListUrl.Text.Equals(""))
            {
                MessageBox.Show("请输入地址!");
                ListUrl.Focus();
            }
            else
            {
                // The host ends at the first "/" after its first dot, or after "//" for a host
                // with no dot. A bare site address, with no "/" after its host, is the site's
                // address itself.
                int slash = ListUrl.Text.IndexOf("/", ListUrl.Text.IndexOf(".") == -1 ? ListUrl.Text.IndexOf("//") + 2 : ListUrl.Text.IndexOf("."));
                Urladdress = slash == -1 ? ListUrl.Text : ListUrl.Text.Substring(0, slash);
                // Disabled so a second click can't start another download; getHtml's finally block
                // enables it again whatever the result.
                GetSource.Enabled = false;
                // The download runs on its own thread so the form keeps responding. The address is
                // passed as an object and turned back into a string by getHtml.
                Thread newthd = new Thread(new ParameterizedThreadStart(getHtml));
                newthd.Start(ListUrl.Text);
            }

        }

        /// <summary>
        /// 线程中获取源码
        /// </summary>
        /// <param name="uri"></param>
        private void getHtml(object uri)
        {
            // Invoke runs the delegate on the form's thread and blocks this worker until it
            // returns, so the box shows the waiting text before the download begins.
            this.Invoke((MethodInvoker)delegate { SourceCode.Text = "获取中请稍后……"; });
            string strUrl = uri.ToString();
            WebClient myWebClient = new WebClient();
            try
            {
                // The page is taken as raw bytes so the decoding can follow the BianMa choice
                // instead of the response headers.
                byte[] myDataBuffer = myWebClient.DownloadData(strUrl);
                this.Invoke((MethodInvoker)delegate {
                // BianMa is read inside the delegate, on the form's thread; "Default" means the
                // system's ANSI code page and anything else means UTF-8.
                if (BianMa.Text.Equals("Default"))
                    SourceCode.Text = Encoding.Default.GetString(myDataBuffer);
                else
                    SourceCode.Text = Encoding.UTF8.GetString(myDataBuffer);
                // List extraction unlocks only after a page has been shown; on a failed download
                // GetList keeps its state.
                GetList.Enabled = true;
                });
            }
            catch (Exception ex)
            {
                // The error is shown from the worker thread, and SourceCode keeps the waiting
                // text.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Runs on success and failure alike, so the fetch button always comes back.
                this.Invoke((MethodInvoker)delegate { GetSource.Enabled = true; });
            }
        }

        /// <summary>
        /// 提取列表按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetList_Click(object sender, EventArgs e)
        {
            // Both list markers must be filled before any cutting starts.
            if (ListStart.Text.Equals(""))
            {
                MessageBox.Show("列表开始源码不能为空");
            }
            else if (ListEnd.Text.Equals(""))
            {
                MessageBox.Show("列表结束源码不能为空");
            }
            else
            {
                // Cleared first so a failed cut leaves the box empty instead of showing an older
                // list.
                lists.Text = "";
                try
                {
                    // Stays disabled after a successful cut until a page download or a collecting
                    // run ends; the catch enables it again on failure.
                    GetList.Enabled = false;
                    // Keeps the text after the first ListStart. For example, with ListStart "<ul>"
                    // and ListEnd "</ul>", the source "a<ul><li>x</li></ul>b" leaves
                    // "<li>x</li></ul>b" here and "<li>x</li>" after the next line.
                    string DataLists = SourceCode.Text.Substring(SourceCode.Text.IndexOf(ListStart.Text) + ListStart.Text.Length);
                    // Cuts at the first ListEnd in the remaining text. When ListEnd is missing,
                    // IndexOf gives -1 and Substring throws, which the catch turns into a message.
                    DataLists = DataLists.Substring(0, DataLists.IndexOf(ListEnd.Text));
                    lists.Text = DataLists;
                    // Link extraction unlocks only once a list region exists.
                    GetUrl.Enabled = true;
                }
                catch (Exception ex)
                {
                    // A failed cut gives the button back so the markers can be corrected and tried
                    // again.
                    GetList.Enabled = true;
                    MessageBox.Show(ex.Message);

                }
            }
        }

        /// <summary>
        /// 提取链接按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetUrl_Click(object sender, EventArgs e)
        {

            // With both boxes cleared, getCHtml takes author and time from each page unless they
            // are filled again before collecting, because a filled box is written as a fixed
            // value.
            Writer.Text = "";
            WriteTime.Text = "";
            // Works on a copy of the list box text, which is shortened as each link is cut out;
            // the box itself is rewritten only after all links are found.
            string Datalist = lists.Text;
            // Cleared so a repeated extraction doesn't append to the links of an earlier one.
            list.Clear();
            // Stays disabled after success until a collecting run ends; the catch enables it again
            // on failure.
            GetUrl.Enabled = false;
            try
            {
                // Loops while the remaining text still holds a UrlStart.
                while (Datalist.IndexOf(UrlStart.Text) != -1)
                {
                    // Cuts one link out of the remaining text, from just after the first UrlStart
                    // to the first UrlEnd found after that UrlStart. For example, with
                    // UrlStart "href=\"" and UrlEnd "\"", the text "<a href=\"a.html\">" yields
                    // "a.html". If UrlEnd is missing after a start, the length is negative and
                    // Substring throws, which stops the whole extraction.
                    string DataUrl = Datalist.Substring(Datalist.IndexOf(UrlStart.Text) + UrlStart.Text.Length, Datalist.IndexOf(UrlEnd.Text, Datalist.IndexOf(UrlStart.Text) + UrlStart.Text.Length) - (Datalist.IndexOf(UrlStart.Text) + UrlStart.Text.Length));
                    // Drops the text up to and including this UrlStart, so the next pass finds the
                    // following link.
                    Datalist = Datalist.Substring(Datalist.IndexOf(UrlStart.Text) + UrlStart.Text.Length);
                    if (DataUrl.IndexOf("http://") == -1)
                    {
                        if (DataUrl.IndexOf("/", 0, 1) == -1)
                        {
                            // LastIndexOf with count 1 tests only the last character of ListUrl,
                            // so a "/" is added only when ListUrl doesn't already end with one.
                            if (ListUrl.Text.LastIndexOf("/", ListUrl.Text.Length - 1, 1) == -1)
                            {
                                DataUrl = DataUrl.Insert(0, ListUrl.Text + "/");
                            }
                            else
                            {
                                DataUrl = DataUrl.Insert(0, ListUrl.Text);

                            }
                        }
                        else
                        {
                            DataUrl = DataUrl.Insert(0, Urladdress);
                        }
                    }

                    // Duplicate links are kept, and each one is downloaded and stored by getCHtml.
                    list.Add(DataUrl);
                }
                // Rewrites the box as one link per line, each ending in "\n". getCHtml removes one
                // line per processed link, so during a run the box shows the links still to go.
                lists.Text = "";
                foreach (string str in list)
                {
                    lists.Text += str + "\n";
                }

                // Collecting unlocks only after the links were extracted without an exception.
                GetArticle.Enabled = true;

            }
            catch (Exception ex)
            {
                // On a failure, list keeps the links added before it and the box keeps the
                // original list text; GetArticle isn't enabled here.
                MessageBox.Show(ex.Message);
                GetUrl.Enabled = true;

            }
        }

        /// <summary>
        /// 获取页面内容
        /// </summary>
        private void getCHtml()
        {
            // Runs on threadGetCHtml. Control writes, the store connection, and each page's
            // parsing and storing are handed to the form's thread through Invoke, while the
            // downloads stay on this thread.
            this.Invoke((MethodInvoker)delegate { GetArticle.Enabled = false; });
            // Counts of stored pages, skipped repeats and failed pages. They live for this run
            // only and are shown after each link.
            int num = 0;
            int RepeatNum = 0;
            int errnum = 0;
            // One connection of the chosen kind is opened for the whole run and closed in the
            // outer finally; the others stay null, which that finally checks.
            SqlConnection sqlconn = null;
            SqlCommand sqlcom = null;
            MySqlConnection Mysqlconn = null;
            MySqlCommand Mysqlcom = null;
            OleDbConnection accconn = null;
            OleDbCommand cmdsql = null;
            // Kept outside the per-page delegate so its catch can log the last built statement to
            // ErrSql.
            string sql = "";
            // Set inside the delegate and read after Invoke returns. Invoke waits for the
            // delegate, so the value is settled by then.
            bool opened = false;
            this.Invoke((MethodInvoker)delegate {
            try
            {
            // For the text option none of these branches runs and opened still becomes true, since
            // files need no connection.
            if (DataConnType.SelectedItem.Equals("SqlServer"))
            {
                string connstr = "data source=" + DataPath.Text + ";database=" + DBName.Text + ";user id=" + DataUser.Text + ";pwd=" + DataPass.Text;
                sqlconn = new SqlConnection(connstr);
                sqlconn.Open();
            }
            else if (DataConnType.SelectedItem.Equals("MySql"))
            {
                // This string adds CharSet=gb2312, as the strings in RepeatTitle and RepeatContent
                // do, while DataConnTest_Click's MySQL string does not.
                string myConnstr = "Server=" + DataPath.Text + ";User Id=" + this.DataUser.Text + ";Password=" + this.DataPass.Text + " ;Persist Security Info=True;Database=" + this.DBName.Text + ";CharSet=gb2312;";
                Mysqlconn = new MySqlConnection(myConnstr);
                Mysqlconn.Open();
            }
            else if (DataConnType.SelectedItem.Equals("Access"))
            {

                // A missing Access file is created by DataConnTest_Click's new-database branch
                // when TableName and all four field names are filled. Otherwise that call shows a
                // message and Open below throws into the catch.
                if (!File.Exists(this.DataPath.Text))
                    this.DataConnTest_Click(null, null);
                string accConn = "Provider=Microsoft.jet.oledb.4.0;data source=" + this.DataPath.Text;
                accconn = new OleDbConnection(accConn);
                accconn.Open();
            }
            // Reached only when the open above succeeded, or when no connection is needed.
            opened = true;
            }
            catch (Exception ex)
            {
                // The store can't be opened (server unreachable, wrong user or password): the run
                // ends here, and 提取文章 can be clicked again.
                MessageBox.Show(ex.Message);
                GetArticle.Enabled = true;
            }

            // The bar's maximum is the link count, and the per-link finally adds one each time, so
            // the bar is full when the loop ends.
            this.CollectionBar.Maximum = list.Count;
            });
            // After a failed open the run stops here; the catch has already given back 提取文章, and
            // the other step buttons keep their state.
            if (!opened)
                return;
            // Both default to fixed; the checks below clear them when their box is empty.
            bool FixedTime = true;
            bool FixedWriter = true;
            // An empty WriteTime box means the time is taken from each page, and the box shows the
            // last value. A filled box is a fixed value written for every article and is locked
            // for the run.
            if (WriteTime.Text.Equals(""))
            {
                FixedTime = false;
            }
            else this.Invoke((MethodInvoker)delegate { WriteTime.Enabled = false; });
            // The author box follows the same rule: empty means the author is taken from each
            // page, filled means the box is locked and its text is written for every article.
            if (Writer.Text.Equals(""))
            {
                FixedWriter = false;
            }
            else
                this.Invoke((MethodInvoker)delegate { Writer.Enabled = false; });

            try
            {
            // Walks the links in extraction order; a page that fails in parsing or storing is
            // counted and the loop moves on.
            foreach (string str in list)
            {
                // A new WebClient is made for each link. The download below happens on this worker
                // thread, outside Invoke, so the form stays responsive while waiting.
                WebClient myWebClient = new WebClient();
                try
                {
                    byte[] myDataBuffer = myWebClient.DownloadData(str);
                    // The encoding choice is read here once per link, so changing BianMa during a
                    // run affects the pages still to come.
                    if (BianMa.Text.Equals("Default"))
                        ArtContent = Encoding.Default.GetString(myDataBuffer);
                    else
                        ArtContent = Encoding.UTF8.GetString(myDataBuffer);
                }
                catch (Exception ex)
                {
                    // A failed download is reported, and the loop carries on to the parsing step
                    // for this link.
                    MessageBox.Show(ex.Message);
                }
                // The delegate below captures this local copy of the page text rather than the
                // ArtContent field.
                string Content = ArtContent;
                // All parsing, storing and preview updates for one page run on the form's thread,
                // and this worker waits until they finish.
                this.Invoke((MethodInvoker)delegate {
                try
                {
                    string DataTitle = "";
                    string DataWriter = "";
                    string DataTime = "";
                    string DataContent = "";
                    // These are parallel lists: each column name added to columnArr has its value
                    // at the same index in valueArr, which keeps parameter order in step with the
                    // column list.
                    ArrayList columnArr = new ArrayList();
                    ArrayList valueArr = new ArrayList();
                    string Columns = "";
                    string values = "";
                    bool found = true;
                    // A missing start or end marker is logged and leaves the field empty, but the
                    // row is still stored. Title and content are always checked, while author and
                    // time are checked only when both of their markers are filled. Each field ends
                    // at the first end marker after its start marker.
                    if (Content.IndexOf(TitleStart.Text) == -1)
                    {
                        ErrText.Text += str + "-->没有找到标题开始源码\n";
                        found = false;

                    }
                    if (Content.IndexOf(TitleEnd.Text) == -1)
                    {
                        ErrText.Text += str + "-->没有找到标题结束源码\n";
                        found = false;

                    }
                    // For example, with TitleStart "<h1>" and TitleEnd "</h1>", the page
                    // "<p>x</p><h1>News</h1>" gives DataTitle "News".
                    if (found)
                        DataTitle = Content.Substring(Content.IndexOf(TitleStart.Text) + TitleStart.Text.Length, Content.IndexOf(TitleEnd.Text, Content.IndexOf(TitleStart.Text) + TitleStart.Text.Length) - (Content.IndexOf(TitleStart.Text) + TitleStart.Text.Length));
                    // Reset so the author check starts without the title's result.
                    found = true;
                    if (!WriterStart.Text.Equals("") && !WriterEnd.Text.Equals(""))
                    {
                        if (Content.IndexOf(WriterStart.Text) == -1)
                        {
                            ErrText.Text += str + "-->没有找到作者开始源码\n";
                            found = false;
                        }
                        if (Content.IndexOf(WriterEnd.Text) == -1)
                        {
                            ErrText.Text += str + "-->没有找到作者结束源码\n";
                            found = false;
                        }
                        if (found)
                            DataWriter = Content.Substring(Content.IndexOf(WriterStart.Text) + WriterStart.Text.Length, Content.IndexOf(WriterEnd.Text, Content.IndexOf(WriterStart.Text) + WriterStart.Text.Length) - (Content.IndexOf(WriterStart.Text) + WriterStart.Text.Length));

                    }
                    found = true;
                    if (!TimeStart.Text.Equals("") && !TimeEnd.Text.Equals(""))
                    {
                        if (Content.IndexOf(TimeStart.Text) == -1)
                        {
                            ErrText.Text += str + "-->没有找到时间开始源码\n";
                            found = false;
                        }
                        if (Content.IndexOf(TimeEnd.Text) == -1)
                        {
                            ErrText.Text += str + "-->没有找到时间结束源码\n";
                            found = false;
                        }
                        // ReplaceSpaces removes every ASCII space from the cut time, so " 12 : 30
                        // " is stored as "12:30".
                        if (found)
                            DataTime = ReplaceSpaces(Content.Substring(Content.IndexOf(TimeStart.Text) + TimeStart.Text.Length, Content.IndexOf(TimeEnd.Text, Content.IndexOf(TimeStart.Text) + TimeStart.Text.Length) - (Content.IndexOf(TimeStart.Text) + TimeStart.Text.Length)));

                    }
                    found = true;
                    if (Content.IndexOf(ContentStart.Text) == -1)
                    {
                        ErrText.Text += str + "-->没有找到内容开始源码\n";
                        found = false;
                    }
                    if (Content.IndexOf(ContentEnd.Text) == -1)
                    {
                        ErrText.Text += str + "-->没有找到内容结束源码\n";
                        found = false;
                    }
                    if (found)
                        DataContent = Content.Substring(Content.IndexOf(ContentStart.Text) + ContentStart.Text.Length, Content.IndexOf(ContentEnd.Text, Content.IndexOf(ContentStart.Text) + ContentStart.Text.Length) - (Content.IndexOf(ContentStart.Text) + ContentStart.Text.Length));

                    // GetArticle_Click refuses to start without TableTitle and TableContent, so
                    // title and content always get a column.
                    if (!TableTitle.Text.Equals(""))
                    {
                        columnArr.Add(TableTitle.Text);
                        valueArr.Add(DataTitle);
                    }
                    // A time taken from pages needs a field name and both markers, while a fixed
                    // time from the box needs only the field name.
                    if (!FixedTime)
                    {
                        if (!TableTime.Text.Equals("") && !TimeStart.Text.Equals("") && !TimeEnd.Text.Equals(""))
                        {
                            columnArr.Add(TableTime.Text);
                            valueArr.Add(DataTime);
                        }
                    }
                    else if (!TableTime.Text.Equals(""))
                    {
                        // A fixed time from the box is written to TableTime, where a field is
                        // named for it.
                        columnArr.Add(TableTime.Text);
                        valueArr.Add(WriteTime.Text);
                    }
                    // A from-page author needs TableWriter and both markers; a fixed author needs
                    // only TableWriter and writes the Writer box text.
                    if (!FixedWriter)
                    {
                        if (!TableWriter.Text.Equals("") && !WriterStart.Text.Equals("") && !WriterEnd.Text.Equals(""))
                        {
                            columnArr.Add(TableWriter.Text);
                            valueArr.Add(DataWriter);
                        }
                    }
                    else if (!TableWriter.Text.Equals(""))
                    {
                        columnArr.Add(TableWriter.Text);
                        valueArr.Add(Writer.Text);
                    }
                    if (!TableContent.Text.Equals(""))
                    {
                        columnArr.Add(TableContent.Text);
                        // Content is trimmed of leading and trailing whitespace before it is added
                        // for the insert.
                        valueArr.Add(DataContent.Trim());
                    }

                    // OLE DB binds parameters by position with "?", while SqlClient and the MySQL
                    // client bind them by name.
                    bool positional = DataConnType.SelectedItem.Equals("Access");
                    // Builds the column and placeholder lists in the same order. For example,
                    // columns Article_Title and Article_Content give
                    // "Article_Title,Article_Content" and "@p0,@p1", or "?,?" for Access.
                    for (int i = 0; i < columnArr.Count; i++)
                    {
                        string param = positional ? "?" : "@p" + i;
                        if (Columns.Equals(""))
                        {
                            Columns = columnArr[i].ToString();
                            values = param;
                        }
                        else
                        {
                            Columns += "," + columnArr[i].ToString();
                            values += "," + param;
                        }
                    }

                    // Each title has three possible outcomes. If rows with that title exist and
                    // none has empty content, it counts as a repeat. If a row has the title and
                    // empty content, that row gets this page's content. Otherwise a new row is
                    // inserted.
                    if (DataConnType.SelectedItem.Equals("SqlServer"))
                    {
                        // A title that already exists with its content counts as a repeat and is
                        // skipped with return. The finally block still updates the counters and
                        // the bar, but the preview boxes are not updated.
                        if (RepeatTitle(DataTitle) && !RepeatContent(DataTitle))
                        {
                            RepeatNum++;
                            return;
                        }
                        else if (RepeatContent(DataTitle))
                        {
                            // Only rows whose content is still '' are filled, and their other
                            // columns are left as they were.
                            sql = "update " + TableName.Text + " set " + TableContent.Text + "=@content where " + TableTitle.Text + "=@title and " + TableContent.Text + "=''";
                            sqlcom = new SqlCommand(sql, sqlconn);
                            sqlcom.Parameters.AddWithValue("@content", DataContent);
                            sqlcom.Parameters.AddWithValue("@title", DataTitle);
                        }
                        else
                        {
                            sql = "insert into " + TableName.Text + "(" + Columns + ") values(" + values + ")";
                            sqlcom = new SqlCommand(sql, sqlconn);
                            // Named parameters @p0, @p1 and so on match the placeholders built
                            // above.
                            for (int i = 0; i < valueArr.Count; i++)
                                sqlcom.Parameters.AddWithValue("@p" + i, valueArr[i].ToString());
                        }
                        // Runs on the connection opened at the start of the run.
                        sqlcom.ExecuteNonQuery();
                    }
                    else if (DataConnType.SelectedItem.Equals("MySql"))
                    {
                        // The same three outcomes as for SQL Server, through MySQL commands on the
                        // run's connection.
                        if (RepeatTitle(DataTitle) && !RepeatContent(DataTitle))
                        {
                            RepeatNum++;
                            return;
                        }
                        else if (RepeatContent(DataTitle))
                        {
                            sql = "update " + TableName.Text + " set " + TableContent.Text + "=@content where " + TableTitle.Text + "=@title and " + TableContent.Text + "=''";
                            Mysqlcom = new MySqlCommand(sql, Mysqlconn);
                            Mysqlcom.Parameters.AddWithValue("@content", DataContent);
                            Mysqlcom.Parameters.AddWithValue("@title", DataTitle);
                        }
                        else
                        {
                            sql = "insert into " + TableName.Text + "(" + Columns + ") values(" + values + ")";
                            Mysqlcom = new MySqlCommand(sql, Mysqlconn);
                            for (int i = 0; i < valueArr.Count; i++)
                                Mysqlcom.Parameters.AddWithValue("@p" + i, valueArr[i].ToString());
                        }
                        Mysqlcom.ExecuteNonQuery();
                    }
                    else if (DataConnType.SelectedItem.Equals("Access"))
                    {
                        if (RepeatTitle(DataTitle) && !RepeatContent(DataTitle))
                        {
                            RepeatNum++;
                            return;
                        }
                        else if (RepeatContent(DataTitle))
                        {
                            // The "?" parameters are bound in order, content first and then title,
                            // matching their places in the statement.
                            sql = "update " + TableName.Text + " set " + TableContent.Text + "=? where " + TableTitle.Text + "=? and " + TableContent.Text + "=''";
                            cmdsql = new OleDbCommand(sql, accconn);
                            cmdsql.Parameters.AddWithValue("?", DataContent);
                            cmdsql.Parameters.AddWithValue("?", DataTitle);
                        }
                        else
                        {
                            sql = "insert into " + TableName.Text + "(" + Columns + ") values(" + values + ")";
                            cmdsql = new OleDbCommand(sql, accconn);
                            // Values are added in column order, which the positional "?"
                            // placeholders depend on.
                            for (int i = 0; i < valueArr.Count; i++)
                                cmdsql.Parameters.AddWithValue("?", valueArr[i].ToString());
                        }
                        cmdsql.ExecuteNonQuery();
                    }
                    else if (DataConnType.SelectedItem.Equals("文本文档"))
                    {

                        if (RepeatTitle(DataTitle))
                        {
                            RepeatNum++;
                            return;
                        }
                        else
                        {
                            // Characters not allowed in file names are removed from the title
                            // before it becomes the file name, so "A/B?" is written as "AB.txt" in
                            // DataPath, replacing any file of that name. The preview then shows
                            // the cleaned title.
                            DataTitle = GetDirectoryFileName(DataTitle);
                            File.WriteAllText(this.DataPath.Text + "/" + DataTitle + ".txt", DataContent);
                        }
                    }
                    // The preview boxes show the last stored page; a skipped repeat or a failed
                    // page leaves them on the previous one.
                    Title.Text = DataTitle;
                    if (!FixedTime)
                    {
                        // When the time comes from pages, the box shows the last value; a fixed
                        // time box is left alone.
                        WriteTime.Text = DataTime;
                    }
                    if (!FixedWriter)
                    {
                        Writer.Text = DataWriter;
                    }
                    ContentText.Text = DataContent;
                    // Counted only after the store step finishes without an exception.
                    num++;

                }
                catch (Exception ex)
                {
                    // A parsing or store failure is counted. Its message is appended to ErrText
                    // and the last built statement to ErrSql, and the loop continues.
                    errnum++;
                    this.ErrText.Text += ex.Message + "\n";
                    this.ErrSql.Text += sql + "\n";
                }
                finally
                {
                    this.NumCount.Text = "采集数：" + num;
                    this.Err.Text = "错误数：" + errnum.ToString();
                    this.TitleRepeat.Text = "标题重复数：" + RepeatNum.ToString();
                    // Each processed link leaves the lists box, with its line break.
                    this.lists.Text = this.lists.Text.Remove(0, this.lists.Text.IndexOf("\n") + 1);
                    // Adds one step per link whatever the outcome, matching the Maximum set from
                    // list.Count.
                    this.CollectionBar.Value += 1;
                }
                });
            }
            }
            finally
            {
                // The connections are closed when the loop ends, and also when 停止采集 aborts
                // the thread, so the store isn't left open or locked.
                if (Mysqlconn != null)
                    Mysqlconn.Close();
                if (sqlconn != null)
                    sqlconn.Close();
                if (accconn != null)
                    accconn.Close();
            }
            // After a normal end every step button is enabled again, the fixed-value boxes are
            // unlocked and the bar is reset.
            this.Invoke((MethodInvoker)delegate {
            GetArticle.Enabled = true;
            GetSource.Enabled = true;
            GetList.Enabled = true;
            GetUrl.Enabled = true;
            Writer.Enabled = true;
            WriteTime.Enabled = true;
            CollectionBar.Value = 0;
            MessageBox.Show("采集完成!");
            });
        }

        /// <summary>
        /// 采集文章按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetArticle_Click(object sender, EventArgs e)
        {
            // Title and content markers are required, while author and time markers may be empty.
            if (this.TitleStart.Text.Equals("") || this.TitleEnd.Text.Equals("") || this.ContentStart.Text.Equals("") || this.ContentEnd.Text.Equals(""))
            {
                MessageBox.Show("标题或内容标签不能为空！");
            }
            else if (TableTitle.Text.Equals("") || TableContent.Text.Equals(""))
            {
                // Both field names must be filled because every row gets a title column and a
                // content column.
                MessageBox.Show("标题或内容字段不能为空！");
                TableContent.Focus();
            }
            else
            {
                // A new thread is made for each run, and threadGetCHtml holds the latest one so
                // StopGet_Click can abort it. getCHtml disables this button as its first step.
                threadGetCHtml = new Thread(new ThreadStart(this.getCHtml));
                threadGetCHtml.Start();
            }

        }

        /// <summary>
        /// 选择连接类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataConnType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each store type resets DataPath, DataUser and DataPass to its own defaults, so
            // switching types discards what was typed there.
            if (this.DataConnType.SelectedItem.Equals("SqlServer"))
            {
                OpenFile.Visible = false;
                DBName.Enabled = true;
                DataPath.ReadOnly = false;
                // For server stores the field group stays hidden until a connection test succeeds.
                this.TableField.Visible = false;
                this.DataLa.Text = "服务器IP";
                this.DataUser.Text = "sa";
                this.DataPass.Text = "sa";
                this.DataPath.Text = ".";
            }
            else if (this.DataConnType.SelectedItem.Equals("Access"))
            {
                // For Access, DataPath is read-only, so the path comes from OpenFile_Click's
                // dialog. The field group is shown so table fields can be named before the file is
                // created or tested.
                OpenFile.Visible = true;
                DBName.Enabled = false;
                DataPath.ReadOnly = true;
                this.TableField.Visible = true;
                this.DataLa.Text = "数据库路径";
                this.DataUser.Text = "";
                this.DataPass.Text = "";
                this.DataPath.Text = "";
            }

            else if (this.DataConnType.SelectedItem.Equals("MySql"))
            {
                OpenFile.Visible = false;
                DBName.Enabled = true;
                DataPath.ReadOnly = false;
                this.TableField.Visible = false;
                this.DataLa.Text = "服务器IP";
                this.DataUser.Text = "root";
                this.DataPass.Text = "root";
                this.DataPath.Text = "localhost";
            }
            else if (this.DataConnType.SelectedItem.Equals("文本文档"))
            {
                // For the text store, DataPath can be typed or chosen as a folder; the field group
                // is hidden because files need no columns.
                OpenFile.Visible = true;
                DBName.Enabled = false;
                DataPath.ReadOnly = false;
                this.TableField.Visible = false;
                this.DataLa.Text = "保存路径";
                this.DataUser.Text = "";
                this.DataPath.Text = "";
                this.DataPass.Text = "";
            }
        }
        /// <summary>
        /// 测试数据库连接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void DataConnTest_Click(object sender, EventArgs e)
        {
            // Each branch opens a throwaway connection. A failed open leaves it closed with its
            // message already shown, and only a success unlocks the field group and 提取源码.
            if (this.DataConnType.SelectedItem.Equals("SqlServer"))
            {
                string connstr = "data source=" + DataPath.Text + ";database=" + DBName.Text + ";user id=" + DataUser.Text + ";pwd=" + DataPass.Text;
                SqlConnection Conn = new SqlConnection(connstr);
                try
                {
                    Conn.Open();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                // Closed or Broken here means the open above failed.
                if (Conn.State == ConnectionState.Closed || Conn.State == ConnectionState.Broken)
                {
                }
                else
                {
                    MessageBox.Show("连接成功！");
                    Conn.Close();
                    // Success shows the field group so column names can be entered, and enables
                    // page fetching.
                    this.TableField.Visible = true;
                    this.GetSource.Enabled = true;
                }
            }
            else if (this.DataConnType.SelectedItem.Equals("MySql"))
            {
                // Uses the same settings as the collecting string, without the CharSet part.
                string myConnstr = "Server=" + DataPath.Text + ";User Id=" + this.DataUser.Text + ";Password=" + this.DataPass.Text + " ;Persist Security Info=True;Database=" + this.DBName.Text + "";
                MySqlConnection myConn = new MySqlConnection(myConnstr);
                try
                {
                    myConn.Open();
                }
                catch (MySqlException ex)
                {
                    MessageBox.Show(ex.Message);
                }
                if (myConn.State == ConnectionState.Closed || myConn.State == ConnectionState.Broken)
                {

                }
                else
                {
                    MessageBox.Show("连接成功！");
                    myConn.Close();
                    this.TableField.Visible = true;
                    this.GetSource.Enabled = true;
                }
            }
            else if (this.DataConnType.Text.Equals("Access"))
            {
                // An existing file is checked for the table and its fields, while a missing file
                // is created as a new database in the else branch.
                if (File.Exists(this.DataPath.Text))
                {
                    string accConn = "Provider=Microsoft.jet.oledb.4.0;data source=" + this.DataPath.Text;
                    OleDbConnection conacc = new OleDbConnection(accConn);
                    OleDbCommand cmdsql = null;
                    try
                    {
                        conacc.Open();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                    if (conacc.State == ConnectionState.Closed || conacc.State == ConnectionState.Broken)
                    {
                    }
                    else
                    {
                        // select * is executed only to see whether the table exists; an exception
                        // sends control to the catch that offers to create it.
                        string sql = "select * from " + this.TableName.Text;
                        cmdsql = new OleDbCommand(sql, conacc);
                        try
                        {
                            cmdsql.ExecuteNonQuery();
                            //判断字段是否正确
                            try
                            {
                                // Only filled field names are tested, so Article_Title and
                                // Article_Content give "select Article_Title,Article_Content from
                                // Article"; an unknown name throws into the catch below.
                                ArrayList fieldArr = new ArrayList();
                                if (!TableTitle.Text.Equals(""))
                                    fieldArr.Add(TableTitle.Text);
                                if (!TableWriter.Text.Equals(""))
                                    fieldArr.Add(TableWriter.Text);
                                if (!TableTime.Text.Equals(""))
                                    fieldArr.Add(TableTime.Text);
                                if (!TableContent.Text.Equals(""))
                                    fieldArr.Add(this.TableContent.Text);
                                string fieldString = "";
                                for (int i = 0; i < fieldArr.Count; i++)
                                {
                                    if (i == 0)
                                        fieldString = fieldArr[i].ToString();
                                    else
                                        fieldString += "," + fieldArr[i].ToString();
                                }
                                sql = "select " + fieldString + " from " + this.TableName.Text;
                                cmdsql = new OleDbCommand(sql, conacc);
                                cmdsql.ExecuteNonQuery();
                                MessageBox.Show("连接成功");
                                this.TableField.Visible = true;
                                this.GetSource.Enabled = true;
                            }
                            catch (Exception)
                            {
                                MessageBox.Show("请检查字段是否正确");
                            }
                        }
                        catch (Exception)
                        {
                            //新建
                            if (!TableName.Text.Equals(""))
                            {
                                // The table is created only after the user confirms.
                                if (MessageBox.Show("表名不存在，是否新建？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                                {
                                    // When a field name is empty, FieldNotNull shows a message, but
                                    // sql still holds the failed select. Executing it again lands
                                    // in the inner catch.
                                    if (FieldNotNull())
                                    {
                                        // The new table has an auto-numbered id, the four named
                                        // fields as memo columns and an Import bit column.
                                        sql = "create table [" + this.TableName.Text + "](id counter," + this.TableTitle.Text + " memo," + this.TableWriter.Text + " memo," + this.TableTime.Text + " memo," + this.TableContent.Text + " memo,Import bit)";
                                    }
                                    try
                                    {
                                        cmdsql = new OleDbCommand(sql, conacc);
                                        cmdsql.ExecuteNonQuery();

                                        MessageBox.Show("创建表成功");
                                        this.GetSource.Enabled = true;
                                    }
                                    catch (Exception exc)
                                    {
                                        MessageBox.Show(exc.Message);
                                    }
                                }
                                else
                                {
                                    // Declining ends the test, and the return still runs the
                                    // finally below, which closes the connection.
                                    MessageBox.Show("请检查表名");
                                    return;
                                }
                            }
                            else
                            {
                                MessageBox.Show("表名不能为空");
                            }

                        }
                        finally
                        {
                            // Runs for every outcome of the table check, disposing the last
                            // command built and closing the file.
                            cmdsql.Dispose();
                            conacc.Close();
                        }
                    }
                }
                else
                {
                    // This branch also runs when getCHtml, RepeatTitle or RepeatContent find no
                    // Access file, and it is how that file gets created.
                    if (!TableName.Text.Equals(""))
                    {
                        // All four field names are needed, since the new table gets a column for
                        // each.
                        if (TableTitle.Text.Equals(""))
                        {
                            MessageBox.Show("标题字段不能为空");
                            TableTitle.Focus();
                            return;
                        }
                        if (this.TableWriter.Text.Equals(""))
                        {
                            MessageBox.Show("作者字段不能为空");
                            TableWriter.Focus();
                            return;
                        }
                        if (this.TableTime.Text.Equals(""))
                        {
                            MessageBox.Show("时间字段不能为空");
                            TableTime.Focus();
                            return;
                        }
                        if (this.TableContent.Text.Equals(""))
                        {
                            MessageBox.Show("内容字段不能为空");
                            TableContent.Focus();
                            return;
                        }
                        // ADOX creates the empty .mdb file at DataPath.
                        CatalogClass cat = new CatalogClass();
                        cat.Create("Provider=Microsoft.jet.oledb.4.0;data source=" + this.DataPath.Text + ";");

                        // The table starts with an auto-increment integer id as its primary key;
                        // the other columns are added by the ALTER TABLE below.
                        Table table = new TableClass();
                        table.ParentCatalog = cat;
                        table.Name = TableName.Text;

                        Column col = new ColumnClass();
                        col.ParentCatalog = cat;
                        col.Type = DataTypeEnum.adInteger;
                        col.Name = "id";
                        // Properties are set on the column before it is appended to the table.
                        col.Properties["jet OLEDB:Allow Zero Length"].Value = false;
                        col.Properties["AutoIncrement"].Value = true;
                        table.Columns.Append(col, DataTypeEnum.adInteger, 0);
                        table.Keys.Append("PrimaryKey", KeyTypeEnum.adKeyPrimary, "id", "", "");
                        // Appending the table to the catalog writes it into the new file.
                        cat.Tables.Append(table);

                        string accConn = "Provider=Microsoft.jet.oledb.4.0;data source=" + this.DataPath.Text + ";";
                        // Adds the four field columns as memo plus an Import bit column, the same
                        // layout as the create table statement above. The field names are
                        // bracketed so names with spaces are accepted.
                        string sql = "alter table " + this.TableName.Text + " add column [" + this.TableTitle.Text + "] memo,[" + this.TableWriter.Text + "] memo,[" + this.TableTime.Text + "] memo,[" + this.TableContent.Text + "] memo,Import bit";
                        OleDbConnection accconn = new OleDbConnection(accConn);
                        accconn.Open();
                        OleDbCommand cmdsql = new OleDbCommand(sql, accconn);
                        cmdsql.ExecuteNonQuery();
                        cmdsql.Dispose();
                        accconn.Close();
                        MessageBox.Show("创建数据库成功");
                        // Page fetching unlocks once the database exists.
                        this.GetSource.Enabled = true;
                    }
                    else
                    {
                        MessageBox.Show("表名不能为空");
                        TableName.Focus();
                    }

                }
            }
        }
        /// <summary>
        /// 选择文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenFile_Click(object sender, EventArgs e)
        {
            // For the text store a folder is chosen and fetching unlocks at once, since no
            // connection test is needed.
            if (this.DataConnType.Text.Equals("文本文档"))
            {
                FolderBrowserDialog dia = new FolderBrowserDialog();
                if (dia.ShowDialog() == DialogResult.OK)
                {
                    this.DataPath.Text = dia.SelectedPath;
                    GetSource.Enabled = true;
                }
            }
            else
            {
                // A save dialog is used for Access so a file that doesn't exist yet can be named;
                // the connection test then creates it.
                SaveFileDialog open = new SaveFileDialog();
                open.Filter = "Access数据库文件(*.mdb)|*.mdb";
                try
                {
                    if (open.ShowDialog() == DialogResult.OK)
                    {
                        string AccessPath = open.FileName;
                        this.DataPath.Text = AccessPath;
                        // DBName shows only the file name, for example "data.mdb" from a full
                        // path.
                        this.DBName.Text = Path.GetFileName(AccessPath);

                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// 保存配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveConfig_Click(object sender, EventArgs e)
        {
            if (ConfigName.Text.Equals(""))
            {
                MessageBox.Show("规则名称不能为空");
                return;
            }
            else
            {
                // IsSaveName returns how many rules have this name. A count of 0 inserts a new
                // rule, 1 overwrites the existing one, and a larger count is refused.
                int IsName = IsSaveName(ConfigName.Text);
                if (IsName == 0 || IsName == 1) //未被占用或更新已有规则
                {
                    // Rules are kept in the Config table of config.mdb in the program's folder.
                    string connstr = "Provider=Microsoft.jet.oledb.4.0;data source=" + Application.StartupPath + "/config.mdb;";
                    OleDbConnection con1 = new OleDbConnection(connstr);
                    con1.Open();
                    string sql = "";
                    if (IsName == 0)
                    {
                        // Each value passes through GetDanYinHao so a single quote inside a marker
                        // doesn't end the SQL literal. The stored rule includes the database user
                        // and password as typed.
                        sql = "insert into config(ConfigName,Url,datatype,datapath,dataname,tablename,datauser,datapass,tableTitle,tableWriter,tableTime,tableContent,ListStart,ListEnd,UrlStart,UrlEnd,TitleStart,TitleEnd,WriterStart,WriterEnd,TimeStart,TimeEnd,ContentStart,ContentEnd) values('" + GetDanYinHao(this.ConfigName.Text) + "','" + GetDanYinHao(ListUrl.Text) + "','" + GetDanYinHao(this.DataConnType.Text) + "','" + GetDanYinHao(this.DataPath.Text) + "','" + GetDanYinHao(this.DBName.Text) + "','" + GetDanYinHao(this.TableName.Text) + "','" + GetDanYinHao(this.DataUser.Text) + "','" + GetDanYinHao(this.DataPass.Text) + "','" + GetDanYinHao(this.TableTitle.Text) + "','" + GetDanYinHao(this.TableWriter.Text) + "','" + GetDanYinHao(this.TableTime.Text) + "','" + GetDanYinHao(this.TableContent.Text) + "','" + GetDanYinHao(this.ListStart.Text) + "','" + GetDanYinHao(this.ListEnd.Text) + "','" + GetDanYinHao(this.UrlStart.Text) + "','" + GetDanYinHao(UrlEnd.Text) + "','" + GetDanYinHao(this.TitleStart.Text) + "','" + GetDanYinHao(this.TitleEnd.Text) + "','" + GetDanYinHao(this.WriterStart.Text) + "','" + GetDanYinHao(WriterEnd.Text) + "','" + GetDanYinHao(this.TimeStart.Text) + "','" + GetDanYinHao(this.TimeEnd.Text) + "','" + GetDanYinHao(ContentStart.Text) + "','" + GetDanYinHao(this.ContentEnd.Text) + "')";
                    }
                    else
                    {
                        // Overwrites every setting of the rule whose name matches.
                        sql = "update config set ConfigName='" + GetDanYinHao(ConfigName.Text) + "',Url='" + GetDanYinHao(this.ListUrl.Text) + "',datatype='" + GetDanYinHao(this.DataConnType.Text) + "',datapath='" + GetDanYinHao(this.DataPath.Text) + "',dataname='" + GetDanYinHao(this.DBName.Text) + "',tablename='" + GetDanYinHao(this.TableName.Text) + "',datauser='" + GetDanYinHao(this.DataUser.Text) + "',datapass='" + GetDanYinHao(this.DataPass.Text) + "',tableTitle='" + GetDanYinHao(this.TableTitle.Text) + "',tableWriter='" + GetDanYinHao(this.TableWriter.Text) + "',tableTime='" + GetDanYinHao(this.TableTime.Text) + "',tableContent='" + GetDanYinHao(this.TableContent.Text) + "',ListStart='" + GetDanYinHao(this.ListStart.Text) + "',ListEnd='" + GetDanYinHao(this.ListEnd.Text) + "',UrlStart='" + GetDanYinHao(this.UrlStart.Text) + "',UrlEnd='" + GetDanYinHao(this.UrlEnd.Text) + "',TitleStart='" + GetDanYinHao(this.TitleStart.Text) + "',TitleEnd='" + GetDanYinHao(this.TitleEnd.Text) + "',WriterStart='" + GetDanYinHao(this.WriterStart.Text) + "',WriterEnd='" + GetDanYinHao(this.WriterEnd.Text) + "',TimeStart='" + GetDanYinHao(this.TimeStart.Text) + "',TimeEnd='" + GetDanYinHao(this.TimeEnd.Text) + "',ContentStart='" + GetDanYinHao(this.ContentStart.Text) + "',ContentEnd='" + GetDanYinHao(this.ContentEnd.Text) + "' where configname='" + GetDanYinHao(this.ConfigName.Text) + "'";
                    }
                    OleDbCommand cmd = new OleDbCommand(sql, con1);
                    try
                    {
                        cmd.ExecuteNonQuery();
                        MessageBox.Show("保存成功！");
                    }
                    catch (Exception ex)
                    {
                        // A failure is shown in the error boxes as well as in a message.
                        ErrText.Text = ex.Message;
                        ErrSql.Text = sql;

                        MessageBox.Show(ex.Message);
                    }
                    finally
                    {
                        cmd.Dispose();
                        con1.Close();
                    }
                    // Refreshes the name list after any attempt, successful or not.
                    this.bindConfig();
                }
                else
                {
                    MessageBox.Show("规则名已经存在！");
                    return;
                }

            }
        }

        /// <summary>
        /// 判断是否有为空的字段
        /// </summary>
        /// <returns></returns>
        private bool FieldNotNull()
        {
            // Every empty field name gets its own message, and focus ends on the last empty one
            // checked. For example, empty title and content fields give two messages and leave
            // focus on TableContent.
            bool flag = true;
            if (this.TableTitle.Text.Equals(""))
            {
                MessageBox.Show("标题字段不能为空");
                TableTitle.Focus();
                flag = false;
            }
            if (this.TableWriter.Text.Equals(""))
            {
                MessageBox.Show("作者字段不能为空");
                TableWriter.Focus();
                flag = false;
            }
            if (this.TableTime.Text.Equals(""))
            {
                MessageBox.Show("时间字段不能为空");
                TableTime.Focus();
                flag = false;
            }
            if (this.TableContent.Text.Equals(""))
            {
                MessageBox.Show("内容字段不能为空");
                TableContent.Focus();
                flag = false;
            }
            return flag;

        }

        /// <summary>
        /// 转义单引号
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string GetDanYinHao(string str)
        {
            // Doubles each single quote so the text stays inside an SQL literal: "it's" becomes
            // "it''s".
            str = str.Replace("'", "''");
            return str;
        }
        /// <summary>
        /// 去除文章时间中的空格
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string ReplaceSpaces(string str)
        {
            // Only the ASCII space is removed; tabs and full-width spaces stay.
            str = str.Replace(" ", "");
            return str;
        }
        /// <summary>
        /// 将文档中不能出现的字符替换
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private string GetDirectoryFileName(string name)
        {
            // A colon becomes a full-width colon so the text keeps its look, and the other
            // characters not allowed in Windows file names are dropped. For example, "Q:a/b?"
            // becomes "Q：ab".
            name = name.Replace(":", "：");
            name = name.Replace("/", "");
            name = name.Replace("\\", "");
            name = name.Replace("*", "");
            name = name.Replace("?", "");
            name = name.Replace("\"", "");
            name = name.Replace("|", "");
            name = name.Replace("<", "");
            name = name.Replace(">", "");
            return name;
        }

        /// <summary>
        /// 绑定自定义规则
        /// </summary>
        private void bindConfig()
        {

            // Cleared first so repeated calls after a save or delete don't duplicate names.
            ConfigName.Items.Clear();

            string myConnstr;
            myConnstr = "Provider=Microsoft.jet.oledb.4.0;data source=" + Application.StartupPath + "/config.mdb;";
            OleDbConnection myConn = new OleDbConnection(myConnstr);
            myConn.Open();
            string sql = "select ConfigName from Config";
            OleDbCommand myCommand = new OleDbCommand(sql, myConn);
            // Adds the rule names in the order the table returns them.
            OleDbDataReader dr = myCommand.ExecuteReader();
            while (dr.Read())
            {
                this.ConfigName.Items.Add(dr[0]);
            }
            dr.Dispose();
            myCommand.Dispose();
            myConn.Close();
        }

        /// <summary>
        /// 删除规则
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DelConfig_Click(object sender, System.EventArgs e)
        {
            if (this.ConfigName.Text.Equals(""))
            {
                MessageBox.Show("请选择要删除的规则");
                return;
            }
            else
            {
                // Deletion needs confirmation, and the name is matched exactly after its quotes
                // are doubled.
                if (MessageBox.Show("是否删除本规则？", "警告", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    string connstr;
                    connstr = "Provider=Microsoft.jet.oledb.4.0;data source=" + Application.StartupPath + "/config.mdb;";
                    OleDbConnection myconn = new OleDbConnection(connstr);
                    myconn.Open();
                    string sql = "delete from config where configName='" + GetDanYinHao(this.ConfigName.Text) + "'";
                    OleDbCommand com = new OleDbCommand(sql, myconn);
                    try
                    {
                        com.ExecuteNonQuery();
                        MessageBox.Show("删除成功！");
                        // Clears the name so the deleted rule isn't left in the box.
                        ConfigName.Text = "";
                        this.bindConfig();
                    }
                    catch (Exception ex)
                    {
                        ErrText.Text = ex.Message;
                        ErrSql.Text = sql;

                        MessageBox.Show(ex.Message);
                    }
                    finally
                    {
                        com.Dispose();
                        myconn.Close();
                    }
                    // The list is refreshed again here, which also covers a failed delete.
                    this.bindConfig();
                }
            }

        }
        /// <summary>
        /// 判断规则名是否已经占用
        /// </summary>
        /// <param name="CName"></param>
        /// <returns></returns>
        int IsSaveName(string CName)
        {
            int count = 0;
            string connstr = "Provider=Microsoft.jet.oledb.4.0;data source=" + Application.StartupPath + "/config.mdb;";
            OleDbConnection Myconn = new OleDbConnection(connstr);
            // count(*) returns one row holding the number of rules already saved under this name.
            string sql = "select count(*) as total from config where configName='" + GetDanYinHao(CName) + "'";
            Myconn.Open();
            OleDbCommand mycom = new OleDbCommand(sql, Myconn);
            OleDbDataReader dr = mycom.ExecuteReader();
            if (dr.Read())
            {
                count = Convert.ToInt32(dr[0]);
            }
            else
                count = 0;
            dr.Dispose();
            mycom.Dispose();
            Myconn.Close();
            return count;
        }
        /// <summary>
        /// 判断标题是否重复
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        private bool RepeatTitle(string title)
        {
            // Opens its own connection on each call, separate from the one getCHtml holds;
            // getCHtml calls this and RepeatContent up to three times per page.
            bool repeat = false;
            SqlConnection sqlconn = null;
            SqlCommand sqlcom = null;
            MySqlConnection Mysqlconn = null;
            MySqlCommand Mysqlcom = null;
            OleDbConnection accconn = null;
            OleDbCommand cmdsql = null;
            string connstr = "";
            string sql = "";
            // Only the three database types are queried; for any other type the result stays
            // false.
            if (DataConnType.SelectedItem.Equals("SqlServer"))
            {
                connstr = "data source=" + DataPath.Text + ";database=" + DBName.Text + ";user id=" + DataUser.Text + ";pwd=" + DataPass.Text;
                sqlconn = new SqlConnection(connstr);
                sqlconn.Open();
                // True when at least one row already has this exact title, whatever its content.
                sql = "select count(*) as total from " + TableName.Text + " where " + TableTitle.Text + "=@title";
                sqlcom = new SqlCommand(sql, sqlconn);
                sqlcom.Parameters.AddWithValue("@title", title);
                SqlDataReader dr = sqlcom.ExecuteReader();
                // count(*) gives exactly one row, so a single Read is enough.
                dr.Read();
                if (Convert.ToInt32(dr[0]) > 0)
                {
                    repeat = true;
                }
                dr.Dispose();
                sqlcom.Dispose();
                sqlconn.Close();
            }
            else if (DataConnType.SelectedItem.Equals("MySql"))
            {

                string myConnstr = "Server=" + DataPath.Text + ";User Id=" + this.DataUser.Text + ";Password=" + this.DataPass.Text + " ;Persist Security Info=True;Database=" + this.DBName.Text + ";CharSet=gb2312;";
                Mysqlconn = new MySqlConnection(myConnstr);
                Mysqlconn.Open();
                sql = "select count(*) as total from " + TableName.Text + " where " + TableTitle.Text + "=@title";
                Mysqlcom = new MySqlCommand(sql, Mysqlconn);
                Mysqlcom.Parameters.AddWithValue("@title", title);
                MySqlDataReader dr = Mysqlcom.ExecuteReader();
                dr.Read();
                if (Convert.ToInt32(dr[0]) > 0)
                {
                    repeat = true;
                }
                dr.Close();
                Mysqlcom.Dispose();
                Mysqlconn.Close();
            }
            else if (DataConnType.SelectedItem.Equals("Access"))
            {
                // A missing Access file is created first through DataConnTest_Click, as in
                // getCHtml.
                if (!File.Exists(this.DataPath.Text))
                    this.DataConnTest_Click(null, null);
                connstr = "Provider=Microsoft.jet.oledb.4.0;data source=" + DataPath.Text;
                accconn = new OleDbConnection(connstr);
                accconn.Open();
                sql = "select count(*) as total from " + TableName.Text + " where " + TableTitle.Text + "=?";
                cmdsql = new OleDbCommand(sql, accconn);
                cmdsql.Parameters.AddWithValue("?", title);
                OleDbDataReader dr = cmdsql.ExecuteReader();
                dr.Read();
                if (Convert.ToInt32(dr[0]) > 0)
                {
                    repeat = true;
                }
                dr.Dispose();
                cmdsql.Dispose();
                accconn.Close();
            }
            return repeat;
        }

        /// <summary>
        /// 判断是否存在标题相同且内容为空的记录
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        private bool RepeatContent(string title)
        {
            // Works like RepeatTitle but counts only rows with this title and content equal to ''.
            // For example, a row with title "A" and empty content makes both checks true, so
            // getCHtml updates it. A row "A" that has content makes only RepeatTitle true, so the
            // page counts as a repeat.
            bool repeat = false;
            SqlConnection sqlconn = null;
            SqlCommand sqlcom = null;
            MySqlConnection Mysqlconn = null;
            MySqlCommand Mysqlcom = null;
            OleDbConnection accconn = null;
            OleDbCommand cmdsql = null;
            string connstr = "";
            string sql = "";
            if (DataConnType.SelectedItem.Equals("SqlServer"))
            {
                connstr = "data source=" + DataPath.Text + ";database=" + DBName.Text + ";user id=" + DataUser.Text + ";pwd=" + DataPass.Text;
                sqlconn = new SqlConnection(connstr);
                sqlconn.Open();
                sql = "select count(*) as total from " + TableName.Text + " where " + TableTitle.Text + "=@title and " + TableContent.Text + "=''";
                sqlcom = new SqlCommand(sql, sqlconn);
                sqlcom.Parameters.AddWithValue("@title", title);
                SqlDataReader dr = sqlcom.ExecuteReader();
                dr.Read();
                if (Convert.ToInt32(dr[0]) > 0)
                {
                    repeat = true;
                }
                dr.Dispose();
                sqlcom.Dispose();
                sqlconn.Close();
            }
            else if (DataConnType.SelectedItem.Equals("MySql"))
            {
                string myConnstr = "Server=" + DataPath.Text + ";User Id=" + this.DataUser.Text + ";Password=" + this.DataPass.Text + " ;Persist Security Info=True;Database=" + this.DBName.Text + ";CharSet=gb2312;";
                Mysqlconn = new MySqlConnection(myConnstr);
                Mysqlconn.Open();
                sql = "select count(*) as total from " + TableName.Text + " where " + TableTitle.Text + "=@title and " + TableContent.Text + "=''";
                Mysqlcom = new MySqlCommand(sql, Mysqlconn);
                Mysqlcom.Parameters.AddWithValue("@title", title);
                MySqlDataReader dr = Mysqlcom.ExecuteReader();
                dr.Read();
                if (Convert.ToInt32(dr[0]) > 0)
                {
                    repeat = true;
                }
                dr.Close();
                Mysqlcom.Dispose();
                Mysqlconn.Close();
            }
            else if (DataConnType.SelectedItem.Equals("Access"))
            {

                if (!File.Exists(this.DataPath.Text))
                    this.DataConnTest_Click(null, null);
                connstr = "Provider=Microsoft.jet.oledb.4.0;data source=" + DataPath.Text;
                accconn = new OleDbConnection(connstr);
                accconn.Open();
                sql = "select count(*) as total from " + TableName.Text + " where " + TableTitle.Text + "=? and " + TableContent.Text + "=''";
                cmdsql = new OleDbCommand(sql, accconn);
                cmdsql.Parameters.AddWithValue("?", title);
                OleDbDataReader dr = cmdsql.ExecuteReader();
                dr.Read();
                if (Convert.ToInt32(dr[0]) > 0)
                {
                    repeat = true;
                }
                dr.Dispose();
                cmdsql.Dispose();
                accconn.Close();
            }
            return repeat;
        }
        /// <summary>
        /// 读取规则
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReadConfig_Click(object sender, System.EventArgs e)
        {
            {
                if (ConfigName.Text.Equals(""))
                {
                    MessageBox.Show("请选择要读取的规则");
                    return;
                }
                else
                {
                    string connstr;
                    connstr = "Provider=Microsoft.jet.oledb.4.0;data source=" + Application.StartupPath + "/config.mdb;";
                    OleDbConnection myconn = new OleDbConnection(connstr);
                    myconn.Open();
                    // Reads the rule with exactly this name, quotes doubled.
                    string sql = "select * from Config where ConfigName='" + GetDanYinHao(this.ConfigName.Text) + "'";
                    OleDbCommand com = new OleDbCommand(sql, myconn);
                    OleDbDataReader dr = com.ExecuteReader();
                    if (dr.Read())
                    {
                        this.ListUrl.Text = dr["Url"].ToString();
                        // Set before the path, user and password because changing the type fires
                        // DataConnType_SelectedIndexChanged, which resets those boxes; the saved
                        // values assigned next then win.
                        this.DataConnType.Text = dr["datatype"].ToString();
                        this.DataPath.Text = dr["datapath"].ToString();
                        this.DBName.Text = dr["dataName"].ToString();
                        this.TableName.Text = dr["tablename"].ToString();
                        this.DataUser.Text = dr["dataUser"].ToString();
                        this.DataPass.Text = dr["dataPass"].ToString();

                        // Field names and markers are restored as saved. No button is unlocked, so
                        // a connection test or path choice is still needed before fetching.
                        this.TableTitle.Text = dr["tabletitle"].ToString();
                        this.TableWriter.Text = dr["tablewriter"].ToString();
                        this.TableTime.Text = dr["tabletime"].ToString();
                        this.TableContent.Text = dr["tablecontent"].ToString();

                        this.ListStart.Text = dr["listStart"].ToString();
                        this.ListEnd.Text = dr["listEnd"].ToString();
                        this.UrlStart.Text = dr["UrlStart"].ToString();
                        this.UrlEnd.Text = dr["UrlEnd"].ToString();
                        this.TitleStart.Text = dr["TitleStart"].ToString();
                        this.TitleEnd.Text = dr["TitleEnd"].ToString();
                        this.WriterStart.Text = dr["writerStart"].ToString();
                        this.WriterEnd.Text = dr["WriterEnd"].ToString();
                        this.TimeStart.Text = dr["TimeStart"].ToString();
                        this.TimeEnd.Text = dr["TimeEnd"].ToString();
                        this.ContentStart.Text = dr["ContentStart"].ToString();
                        this.ContentEnd.Text = dr["ContentEnd"].ToString();
                    }
                    else
                    {
                        // A name that was typed but never saved leaves every box unchanged.
                        MessageBox.Show("没有找到此规则！");
                    }
                    dr.Dispose();
                    com.Dispose();
                    myconn.Close();
                }
            }
        }

        private void ListUrl_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the address box runs the same fetch as the 提取源码 button.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                this.GetSource_Click(sender, e);
            }
        }

        private void DefaultData_Click(object sender, EventArgs e)
        {
            // Each rule gets its own folder under Data in the program's folder, named by the
            // cleaned rule name.
            if (!Directory.Exists(Application.StartupPath + "\\Data\\" + GetDirectoryFileName(ConfigName.Text)))
            {
                try
                {
                    Directory.CreateDirectory(Application.StartupPath + "\\Data\\" + GetDirectoryFileName(ConfigName.Text));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

            }
            if (ConfigName.Text.Equals(""))
            {
                MessageBox.Show("必须填写规则名称!");
                ConfigName.Focus();
            }
            else
            {
                // The path points at data.mdb in that folder. The file itself is made later by the
                // connection test's new-database branch or by the first collecting run.
                this.DataPath.Text = Application.StartupPath + "\\Data\\" + GetDirectoryFileName(ConfigName.Text) + "\\data.mdb";
                this.DataConnType.SelectedItem = "Access";
                // These default table and field names are what that new-database branch turns into
                // columns.
                this.TableName.Text = "Article";
                this.TableTitle.Text = "Article_Title";
                this.TableWriter.Text = "Article_Writer";
                this.TableTime.Text = "Article_Time";
                this.TableContent.Text = "Article_Content";
                // DBName gets the part after the last backslash, "data.mdb".
                this.DBName.Text = this.DataPath.Text.Substring(this.DataPath.Text.LastIndexOf("\\") + 1);
            }
        }

        private void StopGet_Click(object sender, EventArgs e)
        {
            try
            {
                StopGet.Enabled = false;
                this.StopGet.Text = "正在停止";
                // The worker is aborted once, then joined every 20 ms until it has ended: under
                // Mono a second Abort, while the worker still shows the first one's message box,
                // corrupts memory. The catch swallows errors, which includes a click before any
                // run has started and threadGetCHtml is still null, and gives the button back.
                threadGetCHtml.Abort();
                while (threadGetCHtml.IsAlive)
                {
                    threadGetCHtml.Join(20);
                }
                // Reached only after the worker has ended, once its outer finally has closed the
                // store connection.
                MessageBox.Show("停止采集成功");
                this.StopGet.Text = "停止采集";
                StopGet.Enabled = true;
            }
            catch (Exception)
            {
                this.StopGet.Text = "停止采集";
                StopGet.Enabled = true;
            }
        }

        private void lists_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // Starts a browser process with the clicked link text as its argument; the lists box
            // raises this for links it detects in its text.
            System.Diagnostics.Process.Start("IExplore.exe", e.LinkText);
        }

        /// <summary>
        /// 获取软件剩余使用天数
        /// </summary>
        private bool GetUserDay()
        {
            // Sends this machine's adapter address from GetMacAddress to a remote service and
            // reads back a day count as text.
            bool isvalidate = true;
            try
            {
                string strUrl = "http://license.example/collection.asp?UserName=" + GetMacAddress();
                HttpWebRequest httpRequest = (HttpWebRequest)HttpWebRequest.Create(strUrl);
                httpRequest.Method = "GET";
                WebResponse WebRes = httpRequest.GetResponse();
                Stream httpResStream = WebRes.GetResponseStream();
                byte[] byteSource = new byte[1024];
                // A single Read of at most 1024 bytes is taken as the whole reply.
                int datacount = httpResStream.Read(byteSource, 0, 1024);
                // The buffer is decoded as gb2312 before parsing.
                string Dazhu = Encoding.GetEncoding("gb2312").GetString(byteSource);
                // The reply is parsed as an integer. The value 1024 shows the first-use message,
                // any other positive value is shown as remaining days, and zero or less shows the
                // expiry message and exits.
                if (Convert.ToInt32(Dazhu) == 1024)
                {
                    MessageBox.Show("您是初次使用，试用30天！");
                }
                else if (Convert.ToInt32(Dazhu) > 0)
                {
                    MessageBox.Show("剩余使用天数：" + Convert.ToInt32(Dazhu) + " 天");
                }
                else
                {
                    MessageBox.Show("您的软件已经过期，请续费");
                    Application.Exit();
                }
            }
            catch (Exception exc)
            {
                // Network or parsing errors are shown, and the method still returns true.
                MessageBox.Show(exc.Message);
            }
            return isvalidate;
        }
        /// <summary>
        /// Values used with the Netbios structures. NCBNAMSZ, MAX_LANA and NUM_NAMEBUF size their
        /// fixed arrays, and NRC_GOODRET is compared with return codes. The three command values
        /// match the literals GetMacAddress writes into ncb_command.
        /// </summary>
        public enum NCBCONST
        {
            /// <summary>
            /// 名称长度
            /// </summary>
            NCBNAMSZ = 16,
            /// <summary>
            /// 支持最多的Lana个数
            /// </summary>
            MAX_LANA = 254,
            /// <summary>
            /// 枚举Lana
            /// </summary>
            NCBENUM = 0x37,
            /// <summary>
            /// 成功 
            /// </summary>
            NRC_GOODRET = 0x00,  //successful
            /// <summary>
            /// 重置Adapter
            /// </summary>
            NCBRESET = 0x32,
            /// <summary>
            /// MAC地址
            /// </summary>
            NCBASTAT = 0x33,
            /// <summary>
            /// 最多名字数
            /// </summary>
            NUM_NAMEBUF = 30
        }

        // 获取CpuID
        public string GetCpuID()
        {
            // Asks WMI for Win32_Processor instances and returns the ProcessorId of the first. It
            // returns null when there is none and "" when any step throws.
            try
            {
                ManagementClass mClass;
                mClass = new ManagementClass("Win32_Processor");
                ManagementObjectCollection moCollection = mClass.GetInstances();
                string strCpuID = null;

                foreach (ManagementObject mo in moCollection)
                {
                    strCpuID = mo.Properties["ProcessorId"].Value.ToString();
                    break;
                }

                return strCpuID;
            }
            catch
            {
                return "";
            }
        }

        // 获取硬盘ID
        public string GetHardDiskID()
        {
            // Returns the trimmed SerialNumber of the first Win32_PhysicalMedia entry. It returns
            // null when the query yields none and "" when any step throws, including a missing
            // serial.
            try
            {
                ManagementObjectSearcher mySearcher = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia");
                string strHardDiskID = null;

                foreach (ManagementObject mo in mySearcher.Get())
                {
                    strHardDiskID = mo["SerialNumber"].ToString().Trim();
                    break;
                }

                return strHardDiskID;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 网卡 MAC 地址结构定义
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct ADAPTER_STATUS
        {
            /// <summary>
            /// Sequential layout keeps fields in native order for Marshal.PtrToStructure; the first
            /// six bytes are the adapter address that GetMacAddress formats.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public Byte[] adapter_address;
            public Byte rev_major;
            public Byte reserved0;
            public Byte adapter_type;
            public Byte rev_minor;
            public UInt16 duration;
            public UInt16 frmr_recv;
            public UInt16 frmr_xmit;
            public UInt16 iframe_recv_err;
            public UInt16 xmit_aborts;
            public UInt32 xmit_success;
            public UInt32 recv_success;
            public UInt16 iframe_xmit_err;
            public UInt16 recv_buff_unavail;
            public UInt16 t1_timeouts;
            public UInt16 ti_timeouts;
            public UInt32 reserved1;
            public UInt16 free_ncbs;
            public UInt16 max_cfg_ncbs;
            public UInt16 max_ncbs;
            public UInt16 xmit_buf_unavail;
            public UInt16 max_dgram_size;
            public UInt16 pending_sess;
            public UInt16 max_cfg_sess;
            public UInt16 max_sess;
            public UInt16 max_sess_pkt_size;
            public UInt16 name_count;
        };

        /// <summary>
        /// Win32 API
        /// </summary>
        public class Win32API
        {
            /// <summary>
            /// Calls Netbios in NETAPI32.DLL with the control block passed by reference, so results
            /// written into it are copied back. The return value is compared with NRC_GOODRET.
            /// </summary>
            [DllImport("NETAPI32.DLL")]
            public static extern char Netbios(ref NCB ncb);
        }
        /// <summary>
        /// 设备名称
        /// </summary>
        public struct NAME_BUFFER
        {
            /// <summary>
            /// NCBNAMSZ
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)NCBCONST.NCBNAMSZ)]
            public Byte[] name;
            public Byte name_num;
            public Byte name_flags;
        }	

        /// <summary>
        /// 网卡信息
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        public struct ASTAT
        {
            /// <summary>
            /// A status block followed by NUM_NAMEBUF name entries. GetMacAddress allocates room
            /// for the whole block but copies back only the ADAPTER_STATUS part.
            /// </summary>
            public ADAPTER_STATUS adapt;
            /// <summary>
            /// NUM_NAMEBUF
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)NCBCONST.NUM_NAMEBUF)]
            public NAME_BUFFER[] NameBuff;
        }
        /// <summary>
        /// Lana列表
        /// </summary>
        public struct LANA_ENUM
        {
            /// <summary>
            /// Number of valid LANA numbers in lana; GetMacAddress loops over that many.
            /// </summary>
            public Byte length;
            /// <summary>
            /// MAX_LANA
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)NCBCONST.MAX_LANA)]
            public Byte[] lana;
        }

        /// <summary>
        /// 网络控制块 NCB node
        /// </summary>
        public struct NCB
        {
            /// <summary>
            /// 命令码; 解释见下
            /// </summary>
            public Byte ncb_command;
            /// <summary>
            /// 返回码; 解释见下
            /// </summary>
            public Byte ncb_retcode;
            /// <summary>
            /// 本地会话号LSN(Local Session Number): 通过 NCBCALL 或 NCBLISTEN 操作获得
            /// </summary>
            public Byte ncb_lsn;
            /// <summary>
            /// 命令名称编号(负责在LANA上登记的本地名单)
            /// </summary>
            public Byte ncb_num;
            /// <summary>
            /// 指向消息缓冲区的指针;
            /// 一般用于指向LANA_ENUM
            /// </summary>
            public IntPtr ncb_buffer;
            /// <summary>
            /// 消息缓冲区的长度
            /// </summary>
            public UInt16 ncb_length;
            /// <summary>
            /// 要 调用的名称; 用于在建立会话时指定被建立会话名称。
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)NCBCONST.NCBNAMSZ)]
            public Byte[] ncb_callname;
            /// <summary>
            /// 名称标识，为在该适配器上登记的名称;多数情况下为该机器名称
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)NCBCONST.NCBNAMSZ)]
            public Byte[] ncb_name;
            /// <summary>
            /// 在建立会话前保持多久，以 500 ms 为单位
            /// </summary>
            public Byte ncb_rto;
            /// <summary>
            /// 在结束会话前保持多久，以 500 ms为单位
            /// </summary>
            public Byte ncb_sto;
            /// <summary>
            /// 当指令完成后的运行时地址，OS/2是一个指向Event Semaphore的指针，DOS下不用。
            /// </summary>
            public IntPtr ncb_post;
            /// <summary>
            /// 在其上登记名称/建立会话/监听的网卡编号
            /// </summary>
            public Byte ncb_lana_num;
            /// <summary>
            /// 命令完成标志
            /// </summary>
            public Byte ncb_cmd_cplt;
            /// <summary>
            /// 保留; OS/2下用于256指针的域名
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public Byte[] ncb_reserve;
            /// <summary>
            /// OS/2 Extension; Win95不用
            /// </summary>
            public IntPtr ncb_event;
        }

        /// <summary>
        /// 获取Mac地址通过windows Native API。
        /// </summary>
        /// <returns></returns>
        public string GetMacAddress()
        {
            // Works in two phases. NCBENUM first fills a LANA_ENUM with adapter numbers; then, for
            // each number, a reset and an NCBASTAT call read that adapter's status. Each address
            // read is appended in hexadecimal, with ':' between them.
            ASTAT adapter;
            string mac = "";
            try
            {
                NCB Ncb = new NCB();
                char uRetCode;

                // The unmanaged buffer is sized from the marshalled LANA_ENUM: one length byte
                // plus MAX_LANA numbers.
                int intLanaSize = Marshal.SizeOf(typeof(LANA_ENUM));
                Ncb.ncb_command = (byte)0x37; //0x37     -   NCBENUM
                Ncb.ncb_buffer = Marshal.AllocHGlobal(intLanaSize);
                Ncb.ncb_length = (ushort)intLanaSize;
                uRetCode = (char)Win32API.Netbios(ref Ncb);

                LANA_ENUM intLanaEnum = (LANA_ENUM)Marshal.PtrToStructure(Ncb.ncb_buffer, typeof(LANA_ENUM));
                // The buffer is freed right after its contents are copied into intLanaEnum.
                Marshal.FreeHGlobal(Ncb.ncb_buffer);
                // If enumeration fails, the result is empty.
                if (uRetCode != (char)NCBCONST.NRC_GOODRET)
                    return "";

                for (int i = 0; i < intLanaEnum.length; i++)
                {
                    // Each adapter is reset before its status is requested. A failed reset ends
                    // the method with "", dropping any addresses already read.
                    Ncb.ncb_command = (byte)0x32; //NCBRESET
                    Ncb.ncb_lana_num = intLanaEnum.lana[i];
                    uRetCode = (char)Win32API.Netbios(ref Ncb);
                    if (uRetCode != (char)NCBCONST.NRC_GOODRET)
                        return "";

                    Ncb.ncb_command = 0x33; //NCBASTAT
                    Ncb.ncb_lana_num = intLanaEnum.lana[i];
                    // A '*' in the first byte of the call name asks for the local adapter's own
                    // status.
                    Ncb.ncb_callname[0] = 0x2A; //*
                    // Leaves room for the status block and 30 name entries, NUM_NAMEBUF of them,
                    // though only ADAPTER_STATUS is read back.
                    int intBufSize = Marshal.SizeOf(typeof(ADAPTER_STATUS)) + 30 * Marshal.SizeOf(typeof(NAME_BUFFER));
                    Ncb.ncb_buffer = Marshal.AllocHGlobal(intBufSize);
                    Ncb.ncb_length = (ushort)intBufSize;
                    uRetCode = (char)Win32API.Netbios(ref Ncb);
                    adapter.adapt = (ADAPTER_STATUS)Marshal.PtrToStructure(Ncb.ncb_buffer, typeof(ADAPTER_STATUS));
                    Marshal.FreeHGlobal(Ncb.ncb_buffer);
                    // Adapters whose status call fails are skipped without ending the loop.
                    if (uRetCode == (char)NCBCONST.NRC_GOODRET)
                    {
                        if (i > 0)
                            mac += ":";
                        // Width 2 pads with a space, not a zero, so byte 0x0A prints as " A".
                        mac += string.Format("{0,2:X}{1,2:X}{2,2:X}{3,2:X}{4,2:X}{5,2:X}",
                            adapter.adapt.adapter_address[0],
                            adapter.adapt.adapter_address[1],
                            adapter.adapt.adapter_address[2],
                            adapter.adapt.adapter_address[3],
                            adapter.adapt.adapter_address[4],
                            adapter.adapt.adapter_address[5]);
                    }
                }
            }
            catch
            {
            }
            // The padding spaces become zeros, so bytes 00 1A 2B 03 4C 5D turn " 01A2B 34C5D" into
            // "001A2B034C5D". An exception above returns whatever was built before it.
            return mac.Replace(' ', '0');
        }

        /// <summary>
        /// Wired to ErrText's LinkClicked and empty, so clicking a link in the error box opens
        /// nothing.
        /// </summary>
        private void ErrText_LinkClicked(object sender, LinkClickedEventArgs e)
        {

        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            
        }

        

    }
}
