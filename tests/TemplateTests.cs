/*
 * These tests cover document comparison, the style and middle panes, template upload and download,
 * and log filtering. They share static state in SysConfigInfo lists, TaskPnlStyle.TemplateId and
 * Ribbon1.TemplateId. Env.Click and Env.Answering return the messages shown to the user, so an
 * empty result means no prompt appeared.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools;
using Xunit;

namespace MelroVik.Tests
{
    public class TemplateTests
    {
        [Fact]
        public void Compare_MarksTheDifferingParagraphsOfBothDocuments_ClearingEarlierMarks()
        {
            Env.Run(() =>
            {
                string other = Env.Docx("修改稿.docx", "关于检查的通知", "各部门、各单位：", "请于周五前自查。", "特此通知。", "办公室");
                Env.NewHost(Env.Docx("通知.docx", "关于检查的通知", "各部门：", "请于周五前自查。", "办公室"));
                WordDocument original = Env.Active;
                // The chosen file opens as a copy: it has the same name but a different full path,
                // and its differing paragraphs are marked.
                Assert.Empty(Env.Click(Env.Ribbon.btnwsbd, Env.ChooseFile(other)));
                WordDocument compared = Env.Active;
                Assert.Equal("修改稿.docx", compared.Name);
                Assert.NotEqual(other, compared.FullName);
                // The compared draft adds "各部门、各单位：" and "特此通知。", which are missing from the
                // original, while the original's "各部门：" is missing from the draft. Each side
                // therefore marks only its own extra paragraphs.
                Assert.Equal("各部门、各单位：特此通知。", Env.Marked(compared));
                Assert.Equal("各部门：", Env.Marked(original));

                // Comparing again with a file whose text matches exactly must remove the marks
                // left by the first run, so no marked text remains.
                original.Activate();
                Env.Click(Env.Ribbon.btnwsbd, Env.ChooseFile(Env.Docx("同稿.docx", "关于检查的通知", "各部门：", "请于周五前自查。", "办公室")));
                Assert.Equal("", Env.Marked(original));
            });
        }

        [Fact]
        public void More_OpensShownStylePane_ReplacingEarlierOnes()
        {
            Env.Run(() =>
            {
                Env.NewHost(Env.Docx("通知.docx", "正文"));
                // Clicking twice must still leave one left-docked pane, and the click type and
                // template fields keep the values set by the "more" path.
                Env.Click(Env.Ribbon.more);
                Env.Click(Env.Ribbon.more);
                CustomTaskPane pane = Env.Pane("morestyle");
                Assert.Single(Globals.ThisAddIn.CustomTaskPanes);
                Assert.True(pane.Visible);
                Assert.Equal(MsoCTPDockPosition.msoCTPDockPositionLeft, pane.DockPosition);
                Assert.Equal("more", ThisAddIn.clickType);
                Assert.Equal("1", TaskPnlStyle.TemplateId);
                Assert.False(TaskPnlStyle.isDefaultTemplate);
            });
        }

        [Fact]
        public void ConvertToTemplate_HidesStylePaneAndOpensMiddlePage_OnceOnly()
        {
            Env.Run(() =>
            {
                Env.NewHost(Env.Docx("通知.docx", "正文"));
                Env.Click(Env.Ribbon.more);
                // The first conversion shows no message. It hides the style pane and opens the
                // middle pane, which reports its click type as "zwmb".
                Assert.Empty(Env.Click(Env.Ribbon.btnzwmb));
                Assert.False(Env.Pane("morestyle").Visible);
                Assert.Equal("zwmb", ((TaskPnlSys)Env.Pane("middle").Control).GetClickType());

                // Once the active document's id is in ZWMBList, the same button refuses and shows
                // only the already-converted message.
                SysConfigInfo.ZWMBList.Add(SysConfigInfo.GetGuidDStr());
                Assert.Equal(new[] { "监测到当前文书已经转为模板，无法再次转为模板。\r\n 如需继续转为模板，请退出Word后重试。" }, Env.Click(Env.Ribbon.btnzwmb));
            });
        }

        [Fact]
        public void StylePane_UploadsTemplate_ThenDownloadsAndOpensIt()
        {
            Env.Run(() =>
            {
                Env.NewHost(Env.Docx("通知.docx", "公文标题", "正文"), null, Env.OtherToken);
                Env.Click(Env.Ribbon.more);
                TaskPnlStyle style = (TaskPnlStyle)Env.Pane("morestyle").Control;
                string oldId = SysConfigInfo.GetGuidDStr();
                SysConfigInfo.ZWMBListNoSave.Add(oldId);

                // A name containing a slash is rejected: the call returns an empty string and
                // shows one message naming the invalid value.
                Assert.Equal(new[] { "模版名称无效：a/b" }, Env.Answering(() => Assert.Equal("", style.GetUpdateTemplate("tpl-9", "a/b", Env.Active))));

                string reply = null;
                Env.Answering(() => reply = style.GetUpdateTemplate("tpl-9", "我的模板", Env.Active));
                Assert.Contains("保存成功", reply);
                Assert.Equal("我的模板.docx", Env.Active.Name);
                // After a successful upload, the old id moves from ZWMBListNoSave into
                // TaskPanelListHistory. The document's new id is then listed in ZWMBList.
                Assert.DoesNotContain(oldId, SysConfigInfo.ZWMBListNoSave);
                Assert.Contains(oldId, SysConfigInfo.TaskPanelListHistory);
                Assert.Contains(SysConfigInfo.GetGuidDStr(), SysConfigInfo.ZWMBList);
                Assert.Equal("true", SysConfigInfo.DicStylePageList[Env.Active.FullName].Values.Single());
                // Reassigning TemplateId afterwards still reads back the uploaded id "tpl-9", and
                // the template is flagged as in use.
                Ribbon1.TemplateId = "";
                Assert.Equal("tpl-9", Ribbon1.TemplateId);
                Assert.True(Ribbon1.TemplateIsUse);

                TaskPnlStyle.TemplateId = "tpl-9";
                // Downloading a known id shows no message. It opens the file as the pane's
                // wordTmpDoc, with the uploaded name and both paragraphs.
                Assert.Empty(Env.Answering(style.GetRemoteFile));
                Assert.Same(Env.Active, style.wordTmpDoc);
                Assert.Equal("我的模板.docx", Env.Active.Name);
                Assert.Equal("公文标题\r正文\r", Env.Active.Text);

                TaskPnlStyle.TemplateId = "none";
                // An unknown id yields exactly one message, and that message contains the HTTP
                // status 404.
                Assert.Contains("404", Env.Answering(style.GetRemoteFile).Single());
                Assert.Equal(new[] { "提示" }, Env.Answering(() => style.ShowMessage("提示")));
            });
        }

        [Fact]
        public void Logs_AreFilteredByTheConfiguredLevel()
        {
            Env.Run(() =>
            {
                // A fresh GUID keeps log lines from earlier runs from satisfying the assertions.
                string mark = Guid.NewGuid().ToString("N");
                SysConfigInfo.AddLog("info " + mark);
                SysConfigInfo.AddErrorLog("error " + mark);
                SysConfigInfo.AddDebugLog("debug " + mark);
                // Each level writes to a file named by the day stamp plus a suffix, for example an
                // eight-digit date followed by "loginfo.txt".
                string log = Env.Dir + "log/" + DateTime.Now.ToString("yyyyMMdd");
                Assert.Contains("info " + mark, File.ReadAllText(log + "loginfo.txt"));
                Assert.Contains("error " + mark, File.ReadAllText(log + "logerror.txt"));
                // The debug check passes when the debug file is missing or lacks the mark, so the
                // configured level must filter out debug entries.
                Assert.False(File.Exists(log + "logdebug.txt") && File.ReadAllText(log + "logdebug.txt").Contains(mark));
            });
        }
    }
}
