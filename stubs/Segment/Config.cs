// Stand-in for the Segment analytics client configuration.
namespace Segment
{
    public class Config
    {
        public string Host { get; private set; } = "https://api.segment.io";

        public Config SetHost(string host)
        {
            Host = host;
            return this;
        }
    }
}
