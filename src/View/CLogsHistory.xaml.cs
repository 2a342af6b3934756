/*
 * Shows the troubleshooting text for a log entry on the log history screen. Double-clicking a row
 * stores its error and sub error codes. It then asks the tool settings for a troubleshooting HTML
 * file path, chosen by whether the view model is in error, warning or intelligent-tap mode. If
 * that file exists, the HTML goes through OrderHtml, HtmlToText and RemoveControlString to fill
 * four text boxes and draw a black border. The view model calls back into TranslateLog to repeat
 * the lookup for the stored codes, and into ResetHtml to clear the boxes and turn the border
 * white.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using SDManager3.ViewModel;

namespace SDManager3.View
{
    /// <summary>
    /// ログ履歴画面を管理するクラスです
    /// </summary>
    public partial class CLogsHistory : UserControl
    {
        /// <summary>
        /// Codes of the last double-clicked row, kept so TranslateLog can look the page up again.
        /// It starts as a fresh ErrorLog rather than null, so TranslateLog can run before any row
        /// has been chosen.
        /// </summary>
        private ErrorLog CurrentErrorlog = new ErrorLog();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CLogsHistory()
        {
            // VMの作成
            CMainWindowViewModel.DclVmLogsHistory = new CLogsHistoryViewModel();

            // The view model is held in a static member of CMainWindowViewModel, so each
            // construction replaces it, and these callbacks always point at the newest control.
            CMainWindowViewModel.DclVmLogsHistory.ResetHtmlCallBack = new CLogsHistoryViewModel.ResetHtml(ResetHtml);
            CMainWindowViewModel.DclVmLogsHistory.TranslateLogCallBack = new CLogsHistoryViewModel.TranslateLog(TranslateLog);

            //InitializeComponent()は、メンバ変数の初期化等を行う
            this.InitializeComponent();


            // DataContextにVMを接続する
            this.DataContext = CMainWindowViewModel.DclVmLogsHistory;
        }
        /// <summary>
        /// Repeats the troubleshooting lookup for the stored codes and reads the language type
        /// again on each call, so the boxes follow the current language. Error and intelligent-tap
        /// modes ask for sub code "00", and only warning mode passes the stored sub code. If no
        /// mode flag is set, the path stays empty, File.Exists returns false and the boxes keep
        /// their old text.
        /// </summary>
        private void TranslateLog()
        {
            string filepath = "";
            if (this.CurrentErrorlog != null)
            {
                if (CMainWindowViewModel.DclVmLogsHistory.IsError)
                {
                    filepath = CMainWindowViewModel.DclToolSetting.GetTroubleshootingUrl(CMainWindowViewModel.DclToolSetting.GetLangType(), this.CurrentErrorlog.ErrCode, "00");
                }
                else if (CMainWindowViewModel.DclVmLogsHistory.IsWarning)
                {
                    filepath = CMainWindowViewModel.DclToolSetting.GetTroubleshootingUrl(CMainWindowViewModel.DclToolSetting.GetLangType(), this.CurrentErrorlog.ErrCode, this.CurrentErrorlog.SubErrCode);
                }
                else if (CMainWindowViewModel.DclVmLogsHistory.IsIntelligentTap)
                {
                    filepath = CMainWindowViewModel.DclToolSetting.GetTroubleshootingUrl(CMainWindowViewModel.DclToolSetting.GetLangType(), this.CurrentErrorlog.ErrCode, "00");
                }

                if (File.Exists(filepath))
                {
                    this.HtmlToText(File.ReadAllText(filepath));
                }
            }
        }
        /// <summary>
        /// Clears the title and body of both sections and paints the border opaque white, the
        /// reverse of the black border HtmlToText sets.
        /// </summary>
        private void ResetHtml()
        {
            TbDescription.Text = "";
            TbDescriptionContent.Text = "";
            TbCauseAndMeasure.Text = "";
            TbCauseAndMeasureContent.Text = "";
            Border.BorderBrush = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
        }
        /// <summary>
        /// エラー履歴のログデータグリッドのマウス左ボタンアップイベント
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント引数</param>
        private void OnMouseDoubleClickLog(object sender, MouseButtonEventArgs e)
        {
            var DclDataGrid = sender as DataGrid;
            string DstrTroubleURL = "";
            ErrorLog DclErrorLog = DclDataGrid.CurrentItem as ErrorLog;

            if (DclErrorLog != null)
            {
                // Rows that are not ErrorLog items or lack either code are ignored. The codes are
                // copied into CurrentErrorlog before the lookup so a later TranslateLog works on
                // the same row, and the mode choice below mirrors TranslateLog.
                if (DclErrorLog.ErrCode != null && DclErrorLog.SubErrCode != null)
                {
                    CurrentErrorlog.ErrCode = DclErrorLog.ErrCode;
                    CurrentErrorlog.SubErrCode = DclErrorLog.SubErrCode;

                    if (CMainWindowViewModel.DclVmLogsHistory.IsError)
                    {
                        DstrTroubleURL = CMainWindowViewModel.DclToolSetting.GetTroubleshootingUrl(CMainWindowViewModel.DclToolSetting.GetLangType(), this.CurrentErrorlog.ErrCode, "00");
                    }
                    else if (CMainWindowViewModel.DclVmLogsHistory.IsWarning)
                    {
                        DstrTroubleURL = CMainWindowViewModel.DclToolSetting.GetTroubleshootingUrl(CMainWindowViewModel.DclToolSetting.GetLangType(), this.CurrentErrorlog.ErrCode, this.CurrentErrorlog.SubErrCode);
                    }
                    else if (CMainWindowViewModel.DclVmLogsHistory.IsIntelligentTap)
                    {
                        DstrTroubleURL = CMainWindowViewModel.DclToolSetting.GetTroubleshootingUrl(CMainWindowViewModel.DclToolSetting.GetLangType(), this.CurrentErrorlog.ErrCode, "00");
                    }

                    // A missing file leaves the text boxes as they were.
                    if (File.Exists(DstrTroubleURL))
                    {
                        this.HtmlToText(File.ReadAllText(DstrTroubleURL));
                    }
                }
            }
        }

        /// <summary>
        /// ロゴメッセージをTBoxに適切に、
        /// フィルタリングする
        /// </summary>
        /// <param name="html">フィルタリングするエラーログ</param>
        /// <returns></returns>
        private string OrderHtml(string html)
        {
            string tmpstr;
            bool tagStart = false;
            bool removeFlag = false;

            // Normalizes the HTML in two passes so HtmlToText can search for fixed marker strings.
            // The first pass marks characters to drop with 'r' in a parallel array: whitespace
            // between '<' and the next '>', and each '\n' with the whitespace after it up to the
            // next non-whitespace character. A '\r' right after text is kept, so "</head>\r\n
            // <body>" becomes "</head>\r<body>" and "<p id=" becomes "<pid=".
            char[] tmpCharArray = new char[html.Count()];
            char[] htmlCarArray = html.ToCharArray();

            //ここからフィルターの実装をする
            for (int i = 0; i < htmlCarArray.Count(); i++)
            {
                if (htmlCarArray[i] == '<')
                {
                    tagStart = true;
                }

                if ((htmlCarArray[i] == '>') & tagStart)
                {
                    tagStart = false;
                }

                if (tagStart && Char.IsWhiteSpace(htmlCarArray[i]))
                {
                    tmpCharArray[i] = 'r';
                }

                // The '\n' itself is whitespace, so once removeFlag is set it is marked below too,
                // and following blank lines made of "\r\n" are dropped whole.
                if (htmlCarArray[i] == '\n')
                {
                    removeFlag = true;
                }

                if (!Char.IsWhiteSpace(htmlCarArray[i]) & removeFlag)
                {
                    removeFlag = false;
                }

                if (removeFlag && Char.IsWhiteSpace(htmlCarArray[i]))
                {
                    tmpCharArray[i] = 'r';
                }
            }

            int CharArrayCnt;
            // Deletes marked characters from the end backwards, so each removal leaves the indexes
            // of earlier marks unchanged; unmarked slots hold '\0' and their characters are kept.
            for (CharArrayCnt = tmpCharArray.Count() - 1; CharArrayCnt >= 0; CharArrayCnt--)
            {
                if (tmpCharArray[CharArrayCnt] == 'r')
                {
                    tmpstr = html.Substring(CharArrayCnt + 1, html.Count() - CharArrayCnt - 1);
                    html = html.Substring(0, CharArrayCnt) + tmpstr;
                }
            }

            return html;


        }

        /// <summary>
        /// HTMLの文章をTBoxに移し変えます
        /// フリーテキストの部分だけを移し変える
        /// </summary>
        /// <param name="html">エラーログ</param>
        private void HtmlToText(string html)
        {
            //HTMLの文章を整形する
            html = this.OrderHtml(html);

            //エラー表題取得しテキストボックスにセット
            string title = "";
            string errorDescription = "";

            //原因と対策表題取得しテキストボックスにセット
            string causeAndMeasure = "";
            string causeAndMeasureDetail = "";

            // Each marker is written in the form OrderHtml produces, with '\r' as the only line
            // break and no spaces inside tags. Every marker must be present and in order;
            // otherwise IndexOf yields -1, Substring receives an invalid range and throws.
            int TitleBeginIndex = html.IndexOf("</head>" + '\r' + "<body>" + '\r' + "<h3>");
            TitleBeginIndex += ("</head>" + '\r' + "<body>" + '\r' + "<h3>").Length;

            // The title ends at the last such marker, while every other range below uses the first
            // occurrence of its markers.
            int TitleEndIndex = html.LastIndexOf("</h3>" + '\r' + "<pid=\"shooting_result_error\">");
            title = html.Substring(TitleBeginIndex, TitleEndIndex - TitleBeginIndex);

            int CauseAndMeasureBeginIndex = html.IndexOf("<HR>" + '\r' + "<h3>");
            CauseAndMeasureBeginIndex += ("<HR>" + '\r' + "<h3>").Length;

            int CauseAndMeasureEndIndex = html.IndexOf("</h3>" + '\r' + "<divclass=\"shooting_result_cause\">");
            causeAndMeasure = html.Substring(CauseAndMeasureBeginIndex, CauseAndMeasureEndIndex - CauseAndMeasureBeginIndex);

            //以下、説明部分の抽出
            int DescriptionBeginIndex = html.IndexOf("shooting_result_error\">");
            // The description runs from the end of the error paragraph's opening tag to the first
            // "<HR>". The cause and measure detail runs from its first "<p>" to "</body>". Both
            // still hold tags and line breaks, which RemoveControlString strips.
            DescriptionBeginIndex += "shooting_result_error\">".Length;

            int DescriptionEndIndex = html.IndexOf("<HR>");
            errorDescription = html.Substring(DescriptionBeginIndex, DescriptionEndIndex - DescriptionBeginIndex);

            errorDescription = this.RemoveControlString(errorDescription);



            //以下、原因と対策の詳細部分の抽出
            int CauseAndMeasureDetailBeginIndex = html.IndexOf("</h3>" + '\r' + "<divclass=\"shooting_result_cause\">" + '\r' + "<p>");
            CauseAndMeasureDetailBeginIndex += ("</h3>" + '\r' + "<divclass=\"shooting_result_cause\">" + '\r' + "<p>").Length;
            int CauseAndMeasureDetailEndIndex = html.IndexOf("</body>");

            causeAndMeasureDetail = html.Substring(CauseAndMeasureDetailBeginIndex, CauseAndMeasureDetailEndIndex - CauseAndMeasureDetailBeginIndex);
            causeAndMeasureDetail = this.RemoveControlString(causeAndMeasureDetail);



            //取得した文章を移し変える
            TbDescription.Text = title;
            TbDescriptionContent.Text = errorDescription;
            TbCauseAndMeasure.Text = causeAndMeasure;
            TbCauseAndMeasureContent.Text = causeAndMeasureDetail;

            //ボーダーを表示させる
            Border.BorderBrush = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));

            return;
        }
        /// <summary>
        /// Splits the fragment on '\r' and keeps, from each line, the text between its leading tags
        /// and the first tag after the text begins, then joins the lines with '\n' breaks. In a
        /// line, check stays true until the first letter outside a tag. Until then each '&gt;'
        /// moves tagStartFilter past the tag; after it, the first '&lt;' fixes tagEndFilter. A tag
        /// in the middle of the text cuts off that tag and everything after it.
        /// </summary>
        private string RemoveControlString(string HTMLstring)
        {
            //改行で分割した文章を格納するための配列
            string[] SplitedHTMLstring;

            //HTMLStringを改行で分割
            SplitedHTMLstring = HTMLstring.Split('\r');

            //1行1行の文字を見ていって、任意の部分を取得
            bool tagStart = false;
            bool check = true;
            bool lastLineFilter = false;
            bool exceptionFlag;

            int tagEndFilter = 0;
            int tagStartFilter = 0;
            for (int i = 0; i < SplitedHTMLstring.Count(); i++)
            {
                // State is reset for each line, so a tag left open at the end of one line has no
                // effect on the next.
                check = true;
                lastLineFilter = false;
                tagStart = false;
                exceptionFlag = true;
                tagEndFilter = 0;
                tagStartFilter = 0;
                char[] oneLineChar = SplitedHTMLstring[i].ToCharArray();
                for (int j = 0; j < oneLineChar.Count(); j++)
                {
                    if ((oneLineChar[j] == '<') & check)
                    {
                        tagStart = true;
                    }

                    if ((oneLineChar[j] == '>') & check & tagStart)
                    {
                        tagStartFilter = j + 1;
                        tagStart = false;
                    }


                    if (Char.IsLetter(oneLineChar[j]) && !tagStart)
                    {
                        check = false;
                    }

                    if ((oneLineChar[j] == '<') && !check && exceptionFlag)
                    {
                        tagEndFilter = j;
                        exceptionFlag = false;
                    }

                    if (tagStart && Char.IsLetter(oneLineChar[j]))
                    {
                        if (oneLineChar[j] == 'p')
                        {
                            lastLineFilter = true;
                        }
                    }
                }

                // For "<p>Check cable.</p>", tagStartFilter is 3 and tagEndFilter is 15, giving
                // "Check cable.". With both set, the line gets a leading "\n", and because 15
                // differs from the length 19 it gets a trailing "\n" too. A line without tags
                // keeps its text plus a trailing "\n", and an empty line stays empty.
                if (tagEndFilter != 0 || tagStartFilter != 0)
                {
                    // With no tag after the text, the slice runs to the end of the line.
                    // tagEndFilter then equals the length, so "<br>Next" becomes "\nNext" with no
                    // trailing break, and a tag-only line such as "</div>" becomes just "\n".
                    if (tagEndFilter == 0)
                    {
                        tagEndFilter = oneLineChar.Count();

                    }
                    SplitedHTMLstring[i] = SplitedHTMLstring[i].Substring(tagStartFilter, tagEndFilter - tagStartFilter);
                }

                if (tagStartFilter != 0 && tagEndFilter != 0)
                {
                    SplitedHTMLstring[i] = "\n" + SplitedHTMLstring[i];
                }

                if (tagEndFilter != oneLineChar.Count())
                {
                    SplitedHTMLstring[i] += "\n";
                }
            }
            return string.Join("", SplitedHTMLstring);
        }
    }

}
