/*
 * Clicks the add-in's ribbon buttons inside Env.Run, against HostForm and ServiceStandIn, and
 * checks the task panes, template ids and documents the clicks leave behind. Every test starts
 * with Env.NewHost, so the pane dictionary and template state begin empty. Assertions on Click
 * results compare the texts of the message boxes shown during the click, and an empty list means
 * no box was shown.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using Xunit;

namespace MelroVik.Tests
{
    public class FormattingTests
    {
        [Fact]
        public void MiddlePageButtons_SetClickTypeAndOpenOneHiddenFloatingPane()
        {
            Env.Run(() =>
            {
                Env.NewHost(Env.Docx("通知.docx", "正文"));
                Ribbon1 r = Env.Ribbon;
                // Five buttons share the "middle" pane, and btnfk and btnwtfk both give click type
                // "wtfk"; the Single check below shows that repeated clicks reuse one
                // CustomTaskPane instead of adding one each time.
                var buttons = new[] { Tuple.Create(r.btncuoci, "cuoci"), Tuple.Create(r.btnxinci, "xinci"), Tuple.Create(r.button1, "mgci"),
                    Tuple.Create(r.btnfk, "wtfk"), Tuple.Create(r.btnwtfk, "wtfk") };
                foreach (var item in buttons)
                {
                    Env.Click(item.Item1);
                    CustomTaskPane pane = Env.Pane("middle");
                    Assert.Equal("中间页面", pane.Title);
                    Assert.False(pane.Visible);
                    Assert.Equal(MsoCTPDockPosition.msoCTPDockPositionFloating, pane.DockPosition);
                    Assert.Equal(item.Item2, ((TaskPnlSys)pane.Control).GetClickType());
                    Assert.Equal(SysConfigInfo.GetMiddleModelLink(), ((TaskPnlSys)pane.Control).Url);
                }
                Assert.Single(Globals.ThisAddIn.CustomTaskPanes);
            });
        }

        [Fact]
        public void AutoFormat_UploadsAndOpensTheResultOnce_Prefixed()
        {
            Env.Run(() =>
            {
                Env.NewHost(Env.Docx("通知.docx", "关于检查的通知", "各部门："));
                Env.Click(Env.Ribbon.btnjc);
                // The id is taken before auto format because the result document becomes active
                // afterwards, which changes GetGuidDStr.
                string checkPaneId = SysConfigInfo.GetGuidDStr() + "_check";
                // ServiceStandIn's autoStyleSet sends back the uploaded file, so the result has
                // the same paragraphs, each ending in \r, under the name with "排版结果_" in front.
                Assert.Empty(Env.Click(Env.Ribbon.btnzdpb));
                Assert.False(SysConfigInfo.dicJcTaskPane.ContainsKey(checkPaneId));
                Assert.Equal("排版结果_通知.docx", Env.Active.Name);
                Assert.Equal("关于检查的通知\r各部门：\r", Env.Active.Text);
                string first = Env.Active.FullName;
                Assert.True(File.Exists(first));

                Assert.Empty(Env.Click(Env.Ribbon.btnzdpb));
                Assert.Equal("排版结果_通知.docx", Env.Active.Name);
                // A second auto format opens under the same name but at a different full path, so
                // the first result file is kept.
                Assert.NotEqual(first, Env.Active.FullName);

                // A name with several dots checks that the prefix goes in front of the whole file
                // name.
                Env.NewHost(Env.Docx("关于2026.12.检查的通知.docx", "正文"));
                Assert.Empty(Env.Click(Env.Ribbon.btnzdpb));
                Assert.Equal("排版结果_关于2026.12.检查的通知.docx", Env.Active.Name);
            });
        }

        [Fact]
        public void SelectTemplate_RefusesNewAndConvertingDocuments_ElseOpensPageThatSetsTemplate()
        {
            Env.Run(() =>
            {
                Env.NewHost();
                // NewHost with no path leaves an unsaved new document, which btnxzmb refuses.
                Assert.Equal(new[] { "监测到当前文书为新建文档，请保存文档后再进行操作。" }, Env.Click(Env.Ribbon.btnxzmb));

                Env.NewHost(Env.Docx("通知.docx", "正文"));
                // Putting the active document's id in ZWMBListNoSave marks it as being turned into
                // a template, so the click is refused and no pane is made.
                SysConfigInfo.ZWMBListNoSave.Add(SysConfigInfo.GetGuidDStr());
                Assert.Equal(new[] { "监测到当前文书正在转为模板，请保存模板后再进行操作。" }, Env.Click(Env.Ribbon.btnxzmb));
                Assert.Empty(SysConfigInfo.dicJcTaskPane);

                SysConfigInfo.ZWMBListNoSave.Clear();
                Assert.Empty(Env.Click(Env.Ribbon.btnxzmb));
                CustomTaskPane pane = Env.Pane("pagemiddle");
                Assert.Equal("选择模板", pane.Title);
                Assert.Equal("xzmb", ((TaskPnlSys)pane.Control).GetClickType());
                // The service's userTemplateId reply has tmplId "1" and isUser false, which gives
                // "1|False" here.
                Assert.Equal("1|False", Ribbon1.defaultTempId);

                ((TaskPnlSys)pane.Control).SetTemplate("7", "公文模板");
                Assert.Equal("7", Ribbon1.TemplateId);
                Assert.Equal("公文模板", Ribbon1.TemplateName);
            });
        }

        [Fact]
        public void TemplateId_ReadsServiceReply_AndSetterTakesTheDefaultIdAgain()
        {
            Env.Run(() =>
            {
                Env.NewHost();
                // Right after NewHost the getter returns the service's default "1" with isUser
                // false; setting "1" or "" afterwards leaves the getter at "1".
                Assert.Equal("1", Ribbon1.TemplateId);
                Assert.False(Ribbon1.TemplateIsUse);
                Ribbon1.TemplateId = "7";
                Ribbon1.TemplateId = "1";
                Assert.Equal("1", Ribbon1.TemplateId);
                Ribbon1.TemplateId = "";
                Assert.Equal("1", Ribbon1.TemplateId);
            });
        }

        [Fact]
        public void StyleButton_OpensStylePaneForTheTemplate_OrSaysTheTemplateIsMissing()
        {
            Env.Run(() =>
            {
                var host = Env.NewHost(Env.Docx("通知.docx", "正文"));
                // DefaultTypeFormat is a comma-terminated list of style names; Pump lets the
                // add-in's timer enable the title button from it.
                SysConfigInfo.DefaultTypeFormat = "文档标题,";
                Env.Pump(1000);
                Assert.True(host.Buttons[Env.Ribbon.title].Enabled);
                Assert.Empty(Env.Click(Env.Ribbon.title));
                CustomTaskPane pane = Env.Pane("stylelist");
                Assert.Equal("样式列表", pane.Title);
                Assert.Equal(MsoCTPDockPosition.msoCTPDockPositionLeft, pane.DockPosition);
                Assert.IsType<TaskPnlStyle>(pane.Control);
                Assert.Equal("1", TaskPnlStyle.TemplateId);
                Assert.Equal("title", ThisAddIn.clickType);

                // Nothing listens on port 18099, so RunStyleSet cannot get the template and shows
                // one message without making a pane.
                Env.NewHost(Env.Docx("通知.docx", "正文"), "http://127.0.0.1:18099");
                Assert.Equal(new[] { "样式模版信息获取失败！" }, Env.Answering(() => Env.Ribbon.RunStyleSet("title")));
                Assert.Empty(SysConfigInfo.dicJcTaskPane);
            });
        }

        [Fact]
        public void StylePaneButtonState_EnablesOnlyTheListedStyles()
        {
            Env.Run(() =>
            {
                Env.NewHost();
                Ribbon1 r = Env.Ribbon;
                // Of the listed names, "一级标题" and "正文格式" map to firsttitle and content, and "未知"
                // matches no button; all other style buttons end up disabled.
                new TaskPnlStyle().ChangeButtonState("一级标题,正文格式,未知,");
                Env.Pump(1000);
                Assert.Equal(new[] { r.firsttitle, r.content }, new[] { r.title, r.firsttitle, r.secondtitle, r.thirdtitle, r.content, r.luokuan, r.time }.Where(b => b.Enabled));
                // After an edit of "落款", luokuan is enabled and content no longer is.
                new TaskPnlStyle().EditButtonState("落款", "edit");
                Env.Pump(1000);
                Assert.True(r.luokuan.Enabled);
                Assert.False(r.content.Enabled);
            });
        }
    }
}
