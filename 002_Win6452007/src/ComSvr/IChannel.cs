namespace ComSvr
{
    /// <summary>
    /// One channel to a meter, as handed to the pages with each received frame.
    /// </summary>
    public interface IChannel
    {
        string ChannelID { get; set; }
        string ComeSource { get; set; }
        byte[] ByteData { get; set; }
        int SvrNo { get; set; }
        int RtuID { get; set; }
    }

    /// <summary>
    /// The events a channel raises to the pages.
    /// </summary>
    public interface IListenSvr
    {
        event ListenEvent ClientConn;
        event ListenEvent ClientClose;
        event ListenEvent ServerFull;
        event ListenEvent RecvData;
    }

    public delegate void ListenEvent(object sender, ListenEventArgs e);

    public class ListenEventArgs : System.EventArgs
    {
        private IChannel channel;

        public ListenEventArgs(IChannel channel)
        {
            this.channel = channel;
        }

        public IChannel Channel
        {
            get { return channel; }
        }
    }
}
