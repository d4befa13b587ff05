/*
 * Test helper that starts the form on its own STA thread with a message loop and waits until the
 * form is shown. Its helpers then run control reads, writes and clicks through Form.Invoke on that
 * thread. Each Invoke is started on a pool task and waited for with a timeout, so a hung UI thread
 * fails the test instead of blocking it. Settings are changed through TypeDescriptor on the grid's
 * selected object, the way the property grid writes them.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AliyunIOTClientdemo.Tests
{
    /// <summary>
    /// Runs Form_readwrite on a UI thread of its own, as Program.Main does, and reaches its controls by name.
    /// </summary>
    sealed class FormHost : IDisposable
    {
        // The key pair that stubs/start-platform.sh gives the IoT platform stand-in.
        public const string AccessKey = "standin-key";
        public const string AccessSecret = "standin-secret";

        private readonly Thread thread;
        public Form_readwrite Form { get; private set; }

        public FormHost()
        {
            var loaded = new ManualResetEventSlim();
            thread = new Thread(() =>
            {
                Form = new Form_readwrite();
                // Shown fires once the form is loaded and first displayed, so the constructor
                // returns only when the form is usable.
                Form.Shown += delegate { loaded.Set(); };
                Application.Run(Form);
            });
            // Windows Forms controls and their message loop need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(loaded.Wait(TimeSpan.FromSeconds(30)), "the form did not load");
        }

        public T On<T>(Func<T> call)
        {
            Task<object> invoked = Task.Run(() => Form.Invoke(call));
            Assert.True(invoked.Wait(TimeSpan.FromSeconds(30)), "the UI thread is stuck");
            return (T)invoked.Result;
        }

        public void On(Action call) => On(() => { call(); return 0; });

        public Control Control(string name) => Form.Controls[name];

        public string Text(string name) => On(() => Control(name).Text);

        public void Type(string name, string text) => On(() => Control(name).Text = text);

        public void Click(string name) => On(() => ((Button)Control(name)).PerformClick());

        public object Settings => On(() => ((PropertyGrid)Control("propertyGrid1")).SelectedObject);

        public void Set(string setting, string value)
        {
            object settings = Settings;
            // The value is always passed as a string, so every setting named here must be a string
            // property.
            On(() => TypeDescriptor.GetProperties(settings)[setting].SetValue(settings, value));
        }

        /// <summary>Grid settings that the IoT platform stand-in accepts.</summary>
        public void SetStandInSettings(string secret = AccessSecret)
        {
            Set("Host", "localhost");
            Set("AccessKey", AccessKey);
            Set("AccessSecret", secret);
            Set("ProductKey", "pk1");
            Set("DeviceName", "gateway1");
            Set("Qos", "0");
        }

        /// <summary>
        /// Reads boxes that show text such as "Respond:3" and returns the number after the colon,
        /// here 3.
        /// </summary>
        public int Count(string name) => int.Parse(Text(name).Split(':')[1]);

        public static void WaitUntil(Func<bool> condition, string what, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out waiting until " + what);
                Thread.Sleep(200);
            }
        }

        public void Dispose()
        {
            On(() => Form.Close());
            Assert.True(thread.Join(TimeSpan.FromSeconds(30)), "the form did not close");
        }
    }
}
