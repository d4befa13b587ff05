/*
 * Carries the connection and message settings of PubTopicProperty as plain strings, without the
 * subscription fields Host, ConsumerGroupId and ClientId.
 */
namespace AliyunIOTClientdemo
{
    public class ReadandWritexml
    {
        public ReadandWritexml() { }
        public string region_id { get; set; }
        public string AccessKey { get; set; }
        public string AccessSecret { get; set; }
        public string iotInstanceId { get; set; }
        public string ProductKey { get; set; }
        public string Qos { get; set; }
        public string DeviceName { get; set; }
    }
}
