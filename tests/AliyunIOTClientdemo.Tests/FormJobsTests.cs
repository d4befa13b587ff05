using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AliyunIOTClientdemo.Tests
{
    public class FormJobsTests : IDisposable
    {
        private readonly string config;

        public FormJobsTests()
        {
            // Relative names such as ReadAndWriteConfig.xml resolve against the current directory,
            // so it is set to the test output folder first.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            config = File.ReadAllText("ReadAndWriteConfig.xml");
        }

        public void Dispose()
        {
            File.WriteAllText("ReadAndWriteConfig.xml", config);
        }

        private static void StartReading(FormHost host, string readId = "1")
        {
            host.SetStandInSettings();
            host.Type("textBox_read_id", readId);
            host.Type("textBox_read_opcuagroup", "SmartKit");
            host.Type("textBox_read_opcuadevice", "Smart200");
            host.Type("textBox_items_read", "a,b");
            host.Click("button_read");
        }

        [Fact]
        public void Start_ShowsTheTenSettingsOfTheConfigUnderThreeCategories()
        {
            XDocument file = XDocument.Load("ReadAndWriteConfig.xml");
            // The shipped config holds ten settings, all empty except the region and a Qos of 0.
            // They are then renamed v0 to v9 in file order.
            Assert.Equal(new[] { "cn-shanghai", "", "", "", "", "0", "", "", "", "" }, file.Root.Elements().Select(e => e.Value));
            int i = 0;
            foreach (XElement setting in file.Root.Elements())
            {
                setting.Value = "v" + i++;
            }
            file.Save("ReadAndWriteConfig.xml");

            using (var host = new FormHost())
            {
                object settings = host.Settings;
                // The grid object must list the ten values in file order.
                Assert.Equal(Enumerable.Range(0, 10).Select(n => "v" + n),
                    TypeDescriptor.GetProperties(settings).Cast<PropertyDescriptor>().Select(p => (string)p.GetValue(settings)));

                GridItem root = host.On(() => ((PropertyGrid)host.Control("propertyGrid1")).SelectedGridItem);
                // Climbs from the selected item to the root so that the category children can be
                // counted.
                while (root.Parent != null)
                {
                    root = root.Parent;
                }
                var shown = host.On(() => root.GridItems.Cast<GridItem>().ToDictionary(c => c.Label, c => c.GridItems.Count));
                // Three categories holding 3, 4 and 3 settings, ten in all.
                Assert.Equal(new[] { 3, 4, 3 }, new[] { shown["连接属性"], shown["消息属性"], shown["订阅属性"] });
            }
        }

        [Fact]
        public void Save_WritesTheGridValuesIntoTheConfigInPlace()
        {
            using (var host = new FormHost())
            {
                host.SetStandInSettings();
                // Save shows a modal message box, so the click goes through BeginInvoke. A
                // blocking Invoke would not return until the box closed.
                host.Form.BeginInvoke((MethodInvoker)(() => ((Button)host.Control("button_save")).PerformClick()));
                Form box = null;
                // The box is found as any open form other than the main one.
                FormHost.WaitUntil(() => (box = host.On(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != host.Form))) != null, "the message box shows");
                host.On(() => box.Close());

                XElement saved = XDocument.Load("ReadAndWriteConfig.xml").Root;
                Assert.Equal("ReadandWritexml", saved.Name.LocalName);
                // Values land in place in the loaded file's elements: the key pair second and
                // third, pk1 fifth, Qos sixth, gateway1 seventh and localhost eighth.
                Assert.Equal(new[] { "cn-shanghai", FormHost.AccessKey, FormHost.AccessSecret, "", "pk1", "0", "gateway1", "localhost", "", "" },
                    saved.Elements().Select(e => e.Value));
            }
        }

        [Fact]
        public void ReadStart_PublishesEverySecondAndShowsTheRepliesFormatted()
        {
            using (var host = new FormHost())
            {
                StartReading(host);
                FormHost.WaitUntil(() => host.Count("textBox_readRcount") >= 2, "two read replies are counted");
                string shown = host.Text("textBox_readrespond");
                Assert.Contains("\n        \"read_id\": \"1\"", shown);
                JObject payload = (JObject)JObject.Parse(shown)["payload"];
                Assert.Equal(new[] { "a", "b" }, payload["items"].Select(i => (string)i["name"]).ToArray());
                Assert.Equal("ns=1;s=Project_Default.SmartKit.Smart200.", (string)payload["node_prefix"]);
                Assert.Equal("", host.Text("textBox_error"));
            }
        }

        [Fact]
        public void ReadStop_StopsTheRequestsAndSwapsTheButtonsBack_ReadStartCountsAfresh()
        {
            using (var host = new FormHost())
            {
                StartReading(host);
                Assert.False(host.On(() => host.Control("button_read").Enabled));
                FormHost.WaitUntil(() => host.Count("textBox_readRcount") >= 2, "two read replies are counted");

                host.Click("button_stop");
                Assert.True(host.On(() => host.Control("button_read").Enabled));
                Assert.False(host.On(() => host.Control("button_stop").Enabled));
                // The pause lets a request already in flight be answered before the count is
                // taken. The count must then stay put for 2.5 seconds.
                Thread.Sleep(1500);
                int stopped = host.Count("textBox_readRcount");
                Thread.Sleep(2500);
                Assert.Equal(stopped, host.Count("textBox_readRcount"));

                host.Click("button_read");
                // Starting again resets the counter, so the first new reply shows Respond:1.
                FormHost.WaitUntil(() => host.Text("textBox_readRcount") == "Respond:1", "reading counts afresh");
            }
        }

        [Fact]
        public void Write_RaisesTheWriteCountAndTheNextReadCarriesTheValue()
        {
            using (var host = new FormHost())
            {
                StartReading(host);
                FormHost.WaitUntil(() => host.Count("textBox_readRcount") >= 1, "a read reply is counted");
                host.Type("textBox_write_id", "2");
                host.Type("textBox_write_opcuagroup", "SmartKit");
                host.Type("textBox_write_opcuadevice", "Smart200");
                host.Type("textBox_itemname", "b");
                host.Type("textBox_itemvalue", "42");
                host.Click("button_write");

                FormHost.WaitUntil(() => host.Text("textBox_writeRcount") == "Respond:1", "the write reply is counted");
                Assert.Equal("2", (string)JObject.Parse(host.Text("textBox_WriteRespondMess"))["payload"]["write_id"]);
                FormHost.WaitUntil(() => (string)JObject.Parse(host.Text("textBox_readrespond"))["payload"]["items"][1]["value"] == "42",
                    "a read reply carries the written value");
            }
        }

        [Fact]
        public void AWrongSecret_ShowsSignatureDoesNotMatchAfreshEverySecond()
        {
            using (var host = new FormHost())
            {
                host.SetStandInSettings("not-the-secret");
                host.Click("button_read");
                FormHost.WaitUntil(() => host.Text("textBox_error").Contains("SignatureDoesNotMatch"), "the error shows");
                Assert.Contains("ClientException", host.Text("textBox_error"));
                // Clearing the box and seeing the error come back shows that each periodic request
                // reports again. No reply is ever counted.
                host.Type("textBox_error", "");
                FormHost.WaitUntil(() => host.Text("textBox_error").Contains("SignatureDoesNotMatch"), "the error shows again", 5);
                Assert.Equal("Respond:0", host.Text("textBox_readRcount"));
            }
        }

        [Fact]
        public void AReplyCarryingAnotherReadId_IsNotCounted()
        {
            using (var host = new FormHost())
            {
                StartReading(host, "7");
                FormHost.WaitUntil(() => host.Count("textBox_readRcount") >= 1, "a read reply is counted");
                // Stopping first keeps live replies from moving the count during the direct calls
                // below.
                host.Click("button_stop");
                Thread.Sleep(1500);
                int count = host.Count("textBox_readRcount");

                // A reply whose read_id differs from the current one must leave the count
                // unchanged, while a matching id raises it by one at once.
                var other = new TelemetryData { Topic = "t", Messageid = "m", Body = "{\"payload\":{\"read_id\":\"8\"}}" };
                host.Form.ItemValueChanged(ref other);
                Assert.Equal(count, host.Count("textBox_readRcount"));
                var current = new TelemetryData { Topic = "t", Messageid = "m", Body = "{\"payload\":{\"read_id\":\"7\"}}" };
                host.Form.ItemValueChanged(ref current);
                Assert.Equal(count + 1, host.Count("textBox_readRcount"));
            }
        }
    }
}
