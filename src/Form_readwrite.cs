/*
 * A Windows Forms tool that sends OPC UA read and write commands to a device through the Alibaba
 * Cloud IoT Pub API and shows the matching replies. Connection settings come from
 * ReadAndWriteConfig.xml on load, are edited in a property grid, and are copied into private
 * fields when a read or write starts. ReadStart subscribes through AliyunClient and enables a
 * one-second timer; each tick publishes a Base64-encoded JSON read command. Write publishes a
 * single write command on demand. Incoming messages reach ItemValueChanged, which matches their
 * read_id or write_id against the last one sent and updates the reply boxes on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

//aliyunIOT
using Aliyun.Acs.Core;
using Aliyun.Acs.Core.Exceptions;
using Aliyun.Acs.Core.Http;
using Aliyun.Acs.Core.Profile;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Xml;

namespace AliyunIOTClientdemo
{
    public partial class Form_readwrite : Form
    {
        public AliyunClient aliyunclient;

        //阿里云参数配置
        private String region_id;
        private String AccessKey;
        private String AccessSecret;
        private String iotInstanceId;
        private String ProductKey;
        private String Qos;
        private String DeviceName;
        private String Host;
        private String consumerGroupId;
        private String clientId;

        //READ参数配置
        private String read_id;
        private String read_opcuagroup;
        private String read_opcuadevice;
        private String read_itemname;
        /// <summary>
        /// Reset to zero on each ReadStart and raised once per reply whose read_id matches.
        /// </summary>
        private int readrespondcount = 0;
        //WRITE参数配置
        private String write_id;
        private String write_opcuagroup;
        private String write_opcuadevice;
        private String write_itemname;
        private String write_itemvalue;
        /// <summary>
        /// Unlike the read count, no code in this class resets this one, so it keeps counting
        /// across writes.
        /// </summary>
        private int writerespondcount = 0;

        private PubTopicProperty propertyUser1 = new PubTopicProperty();


        public Form_readwrite()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The grid is bound to propertyUser1 first, and the values from the XML are then copied
        /// into that object, so the grid shows the saved settings.
        /// </summary>
        private void Form_readwrite_Load(object sender, EventArgs e)
        {
            aliyunclient = new AliyunClient();
            //读取XML文件
            ReadXml();
            propertyGrid1.SelectedObject = propertyUser1;
            propertyGrid1.ToolbarVisible = false;
            propertyGrid1.PropertySort = PropertySort.Categorized;
            propertyGrid1.ExpandAllGridItems();
            propertyUser1.Region_id = region_id;
            propertyUser1.AccessKey = AccessKey;
            propertyUser1.AccessSecret = AccessSecret;
            propertyUser1.IotInstanceId = iotInstanceId;
            propertyUser1.ProductKey = ProductKey;
            propertyUser1.Qos = Qos;
            propertyUser1.DeviceName = DeviceName;
            propertyUser1.Host = Host;
            propertyUser1.ConsumerGroupId = consumerGroupId;
            propertyUser1.ClientId = clientId;
        }

        //每秒发送一次READ数据给阿里
        private void button_read_Click(object sender, EventArgs e)
        {

            // The grid holds the user's edits; these fields are what the timer, Subscribe and the
            // callback actually use, so they must be refreshed before the timer starts.
            region_id = propertyUser1.Region_id;
            AccessKey = propertyUser1.AccessKey;
            AccessSecret = propertyUser1.AccessSecret;
            iotInstanceId = propertyUser1.IotInstanceId;
            ProductKey = propertyUser1.ProductKey;
            Qos = propertyUser1.Qos;
            DeviceName = propertyUser1.DeviceName;
            Host = propertyUser1.Host;
            consumerGroupId = propertyUser1.ConsumerGroupId;
            clientId = propertyUser1.ClientId;
           
            timer1.Enabled = true;
            readrespondcount = 0;
            // Connect is called again on every ReadStart, including after ReadStop.
            Subscribe();
            button_stop.Enabled = true;
            button_read.Enabled = false;

        }
        /// <summary>
        /// The text boxes are read again on every tick, so edits take effect on the next second.
        /// read_id is first set here, so replies that arrive before the first tick do not match.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            String topic = "/" + ProductKey + "/" + DeviceName + "/user/direct_method/opcua_read_value/c2d_request";
            read_id = textBox_read_id.Text;
            read_opcuagroup = textBox_read_opcuagroup.Text;
            read_opcuadevice = textBox_read_opcuadevice.Text;
            read_itemname = textBox_items_read.Text;

            ReadRoot root_read = new ReadRoot();
            root_read.read_id = read_id;
            // For group "G" and device "D" the prefix is "ns=1;s=Project_Default.G.D.", and each
            // item name is later appended to it.
            root_read.node_prefix = "ns=1;s=Project_Default." + read_opcuagroup + "." + read_opcuadevice + ".";
            // A comma-separated list such as "A,B" becomes ["A","B"]. An empty box gives a list
            // holding one empty string.
            root_read.items_read = read_itemname.Split(',').ToList();
           
            // This serializes to {"read_id":…,"node_prefix":…,"items_read":[…]}, and the JSON is
            // then Base64-encoded as the message content.
            String content = JsonConvert.SerializeObject(root_read);
            content = EncodeBase64("utf-8", content);
            IClientProfile profile = DefaultProfile.GetProfile(region_id, AccessKey, AccessSecret);
            // A new client is built on every tick from the current credentials, so credential
            // changes apply without restarting.
            DefaultAcsClient client = new DefaultAcsClient(profile);

            CommonRequest request = new CommonRequest();
            request.Method = MethodType.POST;
            request.Domain = "iot.cn-shanghai.aliyuncs.com";
            request.Version = "2018-01-20";
            request.Action = "Pub";

            request.AddQueryParameters("IotInstanceId", iotInstanceId);
            request.AddQueryParameters("ProductKey", ProductKey);
            request.AddQueryParameters("Qos", Qos);
            request.AddQueryParameters("TopicFullName", topic);
            request.AddQueryParameters("MessageContent", content);

            // Failures are shown in the error box, and the timer keeps running, so a failing
            // request is retried on the next tick.
            try
            {
                CommonResponse response = client.GetCommonResponse(request);
            }
            catch (ServerException ex)
            {
                Console.WriteLine(ex);
                textBox_error.Text = ex.ToString();
            }
            catch (ClientException ex)
            {
                Console.WriteLine(ex);
                textBox_error.Text = ex.ToString();
            }


           
        }
        //WRITE数据给阿里
        private void button_write_Click(object sender, EventArgs e)
        {
            // Only the settings this request needs are refreshed. Host, consumer group and client
            // id keep their last values, because only the subscription uses them.
            region_id = propertyUser1.Region_id;
            AccessKey = propertyUser1.AccessKey;
            AccessSecret = propertyUser1.AccessSecret;
            iotInstanceId = propertyUser1.IotInstanceId;
            ProductKey = propertyUser1.ProductKey;
            Qos = propertyUser1.Qos;
            DeviceName = propertyUser1.DeviceName;

            String topic = "/" + ProductKey + "/" + DeviceName + "/user/direct_method/opcua_write_value/c2d_request";
            write_id = textBox_write_id.Text;
            write_opcuagroup = textBox_write_opcuagroup.Text;
            write_opcuadevice = textBox_write_opcuadevice.Text;
            write_itemname = textBox_itemname.Text;
            write_itemvalue =textBox_itemvalue.Text;

            // The write command always carries exactly one name/value pair. The value is sent as
            // the raw text from the box.
            Root root = new Root();
            root.write_id = write_id;
            root.node_prefix = "ns=1;s=Project_Default." + write_opcuagroup + "." + write_opcuadevice + ".";
            root.items_write = new List<Items_writeItem>();
            Items_writeItem items_WriteItem = new Items_writeItem();
            items_WriteItem.name = write_itemname;
            items_WriteItem.value = write_itemvalue;
            root.items_write.Add(items_WriteItem);

            String content = JsonConvert.SerializeObject(root);
            content = EncodeBase64("utf-8", content);
            IClientProfile profile = DefaultProfile.GetProfile(region_id, AccessKey, AccessSecret);
            DefaultAcsClient client = new DefaultAcsClient(profile);

            CommonRequest request = new CommonRequest();
            request.Method = MethodType.POST;
            request.Domain = "iot.cn-shanghai.aliyuncs.com";
            request.Version = "2018-01-20";
            request.Action = "Pub";

            request.AddQueryParameters("IotInstanceId", iotInstanceId);
            request.AddQueryParameters("ProductKey", ProductKey);
            request.AddQueryParameters("Qos", Qos);
            request.AddQueryParameters("TopicFullName", topic);
            request.AddQueryParameters("MessageContent", content);

            try
            {
                CommonResponse response = client.GetCommonResponse(request);
            }
            catch (ServerException ex )
            {
                Console.WriteLine(ex);
               textBox_error.Text = ex.ToString();
            }
            catch (ClientException ex)
            {
                Console.WriteLine(ex);
                textBox_error.Text = ex.ToString();
            }
        }
        //将字符串按编码转换为base64字节形式
        public static string EncodeBase64(string code_type, string code)
        {
            // For "utf-8" and the text "ab", the bytes are 0x61 0x62 and the result is "YWI=". If
            // ToBase64String throws, the unencoded text is returned instead.
            string encode = "";
            byte[] bytes = Encoding.GetEncoding(code_type).GetBytes(code);
            try
            {
                encode = Convert.ToBase64String(bytes);
            }
            catch
            {
                encode = code;
            }
            return encode;
        }
        /// <summary>
        /// Only the timer stops. Nothing here disconnects aliyunclient, so replies that arrive
        /// later still reach ItemValueChanged and are counted.
        /// </summary>
        private void button_stop_Click(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            button_stop.Enabled = false;
            button_read.Enabled = true;
        }

        //获取阿里云登陆信息方法
        public  void ReadXml()
        {
            XmlDocument doc = new XmlDocument();
            //只读的方式打开文件，执行完后该文件才被释放
            doc.Load("ReadAndWriteConfig.xml");
            XmlElement xe = doc.DocumentElement;// 读到根
            XmlNodeList xnl = xe.ChildNodes;// 读到所有的子元素

           
            // Fields are taken by position, not by element name, so the root needs at least ten
            // child nodes in exactly this order. Any extra node placed before them, such as an XML
            // comment, shifts every value.
            region_id =xnl[0].InnerText;
            AccessKey = xnl[1].InnerText;
            AccessSecret = xnl[2].InnerText;
            iotInstanceId =xnl[3].InnerText;
            ProductKey = xnl[4].InnerText;
            Qos = xnl[5].InnerText;
            DeviceName = xnl[6].InnerText;
            Host = xnl[7].InnerText;
            consumerGroupId = xnl[8].InnerText;
            clientId = xnl[9].InnerText;

        }

        /// <summary>
        /// The file is loaded again and written back by position, so the order must match ReadXml.
        /// Other content in the file is kept.
        /// </summary>
        private void button_save_Click(object sender, EventArgs e)
        {
            XmlDocument doc = new XmlDocument();
            //只读的方式打开文件，执行完后该文件才被释放
            doc.Load("ReadAndWriteConfig.xml");
            XmlElement xe = doc.DocumentElement;// 读到根
            XmlNodeList xnl = xe.ChildNodes;// 读到所有的子元素

            xnl[0].InnerText = propertyUser1.Region_id;
            xnl[1].InnerText = propertyUser1.AccessKey;
            xnl[2].InnerText = propertyUser1.AccessSecret;
            xnl[3].InnerText = propertyUser1.IotInstanceId;
            xnl[4].InnerText = propertyUser1.ProductKey;
            xnl[5].InnerText = propertyUser1.Qos;
            xnl[6].InnerText = propertyUser1.DeviceName;
            xnl[7].InnerText = propertyUser1.Host;
            xnl[8].InnerText = propertyUser1.ConsumerGroupId;
            xnl[9].InnerText = propertyUser1.ClientId;


            doc.Save("ReadAndWriteConfig.xml");

            MessageBox.Show("保存成功");

        }
        /// <summary>
        /// The body must be a JSON object whose "payload" field is itself JSON text, so it is
        /// parsed twice. A reply is counted only if its id equals the last read_id or write_id
        /// sent. If the payload carries both ids, only the read branch runs.
        /// </summary>
        public void ItemValueChanged(ref TelemetryData DataRecord)
        {
            //返回的json数据处理
            StringBuilder strbuilder = new StringBuilder();
            strbuilder.Append("topic:" + DataRecord.Topic + "\r\n");
            strbuilder.Append("messageid:" + DataRecord.Messageid + "\r\n");
            strbuilder.Append("body:" + DataRecord.Body + "\r\n");
            var body = DataRecord.Body; // json数据
            JObject jo = (JObject)JsonConvert.DeserializeObject(body);

            if (jo["payload"] != null)
            {
                var Payload = jo["payload"].ToString();
                // If the payload parses to null, for example from empty text, the ?[] checks below
                // skip both branches.
                JObject jo_payload = (JObject)JsonConvert.DeserializeObject(Payload);

                //判断是否为读或写的回复
                if (jo_payload?["read_id"] != null)
                {
                    var read_idrespond = jo_payload["read_id"].ToString();
                    if (read_idrespond == read_id)
                    {
                        readrespondcount = readrespondcount + 1;
                        DataShow delDataShow = new DataShow(TextBoxReadRespond_Update);
                        // Invoke runs the update on the form's UI thread and blocks until it
                        // finishes, so this callback can be raised from any thread.
                        this.Invoke(delDataShow, new object[] { "Respond:" + readrespondcount.ToString(), DataRecord.Body});
                        
                    }
                }
                else if (jo_payload?["write_id"] != null)
                {
                    var write_idrespond = jo_payload["write_id"].ToString();
                    if (write_idrespond == write_id)
                    {
                        writerespondcount = writerespondcount + 1;
                        DataShow delDataShow = new DataShow(TextBoxWriteRespond_Update);
                        this.Invoke(delDataShow, new object[] { "Respond:" + writerespondcount.ToString(), DataRecord.Body });
                       
                    }
                }
            }


        }

        /// <summary>
        /// ItemValueChanged is handed over as the callback for incoming messages, together with the
        /// connection fields copied on ReadStart.
        /// </summary>
        private void Subscribe()
        {
            aliyunclient.Connect(Host,AccessKey,AccessSecret,consumerGroupId,clientId,iotInstanceId,ItemValueChanged);
        }


        /// <summary>
        /// The signature matches TextBoxReadRespond_Update and TextBoxWriteRespond_Update, so
        /// either can be wrapped and invoked with a count label and the raw body.
        /// </summary>
        public delegate void DataShow(string Count, string Info);

      



        private void TextBoxReadRespond_Update(string count, string Info)
        {
            textBox_readRcount.Text = count;
            textBox_readrespond.Text = CommonFunction.ConvertJsonString(Info);
        }

        private void TextBoxWriteRespond_Update(string count, string Info)
        {
            textBox_writeRcount.Text= count;
            textBox_WriteRespondMess.Text = CommonFunction.ConvertJsonString(Info);
        }

        //报文格式转化
        public static class CommonFunction
        {

            /// <summary>
            /// The input is parsed into an object and written back with four-space indentation.
            /// When parsing yields null, for example for the text "null", the input is returned
            /// unchanged.
            /// </summary>
            public static string ConvertJsonString(string str)
            {
                //格式化json字符串
                JsonSerializer serializer = new JsonSerializer();
                TextReader tr = new StringReader(str);
                JsonTextReader jtr = new JsonTextReader(tr);
                object obj = serializer.Deserialize(jtr);
                if (obj != null)
                {
                    StringWriter textWriter = new StringWriter();
                    JsonTextWriter jsonWriter = new JsonTextWriter(textWriter)
                    {
                        Formatting = Newtonsoft.Json.Formatting.Indented,
                        Indentation = 4,
                        IndentChar = ' '
                    };
                    serializer.Serialize(jsonWriter, obj);
                    return textWriter.ToString();
                }
                else
                {
                    return str;
                }


            }
        }


        //阿里云writeJSON结构
        public class Root
        {
            public string write_id { get; set; }
            public string node_prefix { get; set; }
            public List<Items_writeItem> items_write { get; set; }
        }

        public class Items_writeItem
        {
            public string name { get; set; }
            public string value { get; set; }
        }

        //阿里云readJSON结构
        public class ReadRoot
        {
            public string read_id { get; set; }
            public string node_prefix { get; set; }
            public List<string> items_read { get; set; }
        }
    }
}
