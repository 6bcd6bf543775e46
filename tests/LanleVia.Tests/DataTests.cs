using System;
using System.Windows.Forms;
using Common.Data;
using Xunit;

namespace LanleVia.Tests
{
    /// <summary>
    /// The settings window, on the local database in the run's temporary folder.
    /// </summary>
    [Collection("app")]
    public class DataTests
    {
        private static SystemSet Open()
        {
            // The form is created and shown on the UI thread, and every later access to its
            // controls also goes through Ui.Run.
            return Ui.Run(() => { var f = new SystemSet(); f.Show(); return f; });
        }

        private static void Set(SystemSet form, string radio, string doubleClick, string click)
        {
            var radioButton = Ui.Field<RadioButton>(form, radio);
            // The check box is ticked on each call, along with the mode and both times.
            var capture = Ui.Field<CheckBox>(form, "skinCheckBox1");
            Ui.Run(() => { radioButton.Checked = true; capture.Checked = true; });
            // textBox3 is on the row of 双击时间段, textBox2 on that of 单击时间段.
            Text(form, "textBox3", doubleClick);
            Text(form, "textBox2", click);
        }

        private static void Text(SystemSet form, string box, string text)
        {
            var textBox = Ui.Field<Control>(form, box);
            Ui.Run(() => textBox.Text = text);
        }

        private static void Click(SystemSet form, string button)
        {
            var control = Ui.Field<Button>(form, button);
            Ui.Run(() => control.PerformClick());
        }

        private static bool IsChecked(SystemSet form, string radio)
        {
            var radioButton = Ui.Field<RadioButton>(form, radio);
            return Ui.Run(() => radioButton.Checked);
        }

        private static string TextOf(SystemSet form, string box)
        {
            var textBox = Ui.Field<Control>(form, box);
            return Ui.Run(() => textBox.Text);
        }

        [Fact]
        public void OkStoresModeClickTimingAndQualityOnlyWhenBothTimesAreSixCharactersAndShowsThemOnReopen()
        {
            var form = Open();
            // "12345" has five characters, so OK must leave the form open and store nothing.
            Set(form, "Driect3dButton", "12345", "000200");
            var quality = Ui.Field<ComboBox>(form, "comboBox1");
            // The saved model must hold this item as BitRate 2.
            Ui.Run(() => quality.SelectedItem = "高清");
            Click(form, "skinButton1");
            Assert.False(Ui.Run(() => form.IsDisposed));
            // Checked against the in-memory config, which must not take the rejected value.
            Assert.NotEqual("12345", ClientRun.SystemConfig.DoubleClickZoom);

            // Only the double-click time changes; the mode, the other time and the quality keep
            // the values set above.
            Text(form, "textBox3", "000900");
            Click(form, "skinButton1");
            Assert.True(Ui.Run(() => form.IsDisposed));
            var saved = new SystemConfigSQL().GetModel();
            Assert.Equal("000900", saved.DoubleClickZoom);
            Assert.Equal("000200", saved.ClickPotin);
            Assert.True(saved.IsStartDriect3d);
            Assert.Equal(2, saved.BitRate);

            form = Open();
            Assert.Equal("000900", TextOf(form, "textBox3"));
            Assert.Equal("000200", TextOf(form, "textBox2"));
            Assert.True(IsChecked(form, "Driect3dButton"));
            quality = Ui.Field<ComboBox>(form, "comboBox1");
            Assert.Equal("高清", Ui.Run(() => quality.SelectedItem));
            Ui.Run(() => form.Close());
        }

        [Fact]
        public void EachClickTimeIsStoredAsTheSettingOfItsRow()
        {
            var form = Open();
            Set(form, "Driect3dButton", "000300", "000100");
            Click(form, "button1");
            var saved = new SystemConfigSQL().GetModel();
            Assert.Equal("000300", saved.DoubleClickZoom);
            Assert.Equal("000100", saved.ClickPotin);
        }

        [Fact]
        public void TheClickRowsAndTheSaveAndCancelButtonsLieInsideTheWindow()
        {
            var form = Open();
            foreach (var name in new[] { "skinCheckBox1", "label9", "textBox3", "label10", "textBox2", "button1", "button2" })
                Assert.True(Ui.Run(() => form.ClientRectangle.Contains(Ui.Field<Control>(form, name).Bounds)), name);
            Ui.Run(() => form.Close());
        }

        [Fact]
        public void CancelAndTitleBarCloseLeaveTheSettingsUnchanged()
        {
            var form = Open();
            Set(form, "GpuAndOpenglButton", "000700", "000800");
            // This stores the baseline that both closing paths below must leave unchanged.
            Click(form, "button1");
            // The title-bar close is raised through OnClick via Ui.Call rather than a real click.
            foreach (var close in new Action<SystemSet>[] { f => Click(f, "button2"), f => Ui.Call(Ui.Field<PictureBox>(f, "pictureBoxTopClose"), "OnClick", EventArgs.Empty) })
            {
                form = Open();
                Set(form, "Driect3dButton", "111111", "222222");
                close(form);
                Assert.True(Ui.Run(() => form.IsDisposed));
                var saved = new SystemConfigSQL().GetModel();
                Assert.Equal("000700", saved.DoubleClickZoom);
                Assert.True(saved.IsStartGpuAndOpengl && !saved.IsStartDriect3d);
                // The in-memory config must also keep the baseline.
                Assert.Equal("000800", ClientRun.SystemConfig.ClickPotin);
            }
        }
    }
}
