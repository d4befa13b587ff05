/*
 * Holds the connection, message and subscription settings as plain string properties. Each
 * property is tagged with a category, description and display name, so a property grid can group
 * and label them under three headings. Nothing here checks or converts values, so empty or null
 * entries pass through unchanged.
 */
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Windows.Forms;
namespace AliyunIOTClientdemo
{
    class PubTopicProperty
    {
        [Category("连接属性")]
        [Description("您物联网平台设备所在地域代码")]
        [DisplayName("地域代码")]
        public string Region_id { get; set; }
        [Category("连接属性")]
        [Description("AccessKey ID")]
        [DisplayName("AccessKey ID")]
        public string AccessKey { get; set; }
        [Category("连接属性")]
        [Description("AccessKey Secret")]
        [DisplayName("AccessKey Secret")]
        public string AccessSecret { get; set; }
        [Category("消息属性")]
        [Description("实例ID")]
        [DisplayName("实例ID")]
        public string IotInstanceId { get; set; }
        [Category("消息属性")]
        [Description("要接收消息的产品ProductKey")]
        [DisplayName("产品ProductKey")]
        public string ProductKey { get; set; }
        [Category("消息属性")]
        [Description("指定消息的发送方式，0：最多发送一次，1：最少发送一次")]
        [DisplayName("指定消息的发送方式")]
        public string Qos { get; set; }
        [Category("消息属性")]
        [Description("设备名称")]
        [DisplayName("设备名称")]
        public string DeviceName { get; set; }
        [Category("订阅属性")]
        [Description("AMQP接入域名")]
        [DisplayName("AMQP接入域名")]
        public string Host { get; set; }
        [Category("订阅属性")]
        [Description("消费组ID")]
        [DisplayName("消费组ID")]
        public string ConsumerGroupId { get; set; }
        [Category("订阅属性")]
        [Description("客户端ID")]
        [DisplayName("客户端ID")]
        public string ClientId { get; set; }
       

    }
}
