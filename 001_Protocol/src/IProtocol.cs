/*
 * Defines the outcome codes and the contract that a meter protocol implements. It builds read,
 * follow-up read and write frames for an address, checks a received frame, and turns read or write
 * replies into results.
 */
namespace Protocol
{
    public enum Results
    {
        UnKnowError,    //未知错误
        ReadFail,       //读失败
        ReadSuccess,    //读成功
        WriteFail,      //写失败
        WriteSuccess,   //写成功
        FrameError,     //帧错误
        ReadOverTime,   //读超时
        WriteOverTime,  //写超时
        NoDataItem,     //无该数据项
        OtherError,     //其他错误
        PasswordError,  //密码错误
        NotSupport,     //不支持
        None            //无结果
    }


    public interface IProtocol
    {
        #region 接口

        bool CheckFrame(byte[] bData);                  //检查帧格式         

        byte[] ReadFrame(DataItemClass[] DataItem, string MeterAddress); //组读命令
        byte[] ReadFrameNext(DataItemClass[] DataItem, string MeterAddress,int nFrameNo);//用于多帧情况
        
        DataItemClass ExplainReadFrame(byte[] bData, ref Results result);//解释读回的数据
        /// <summary>
        /// In P645_2007 this overload fills the given item in place. It sets Result and DataValue
        /// and keeps the item's own DataID.
        /// </summary>
        DataItemClass ExplainReadFrame(byte[] bData, DataItemClass dataItem);//解释读回的数据，用于多帧情况

        byte[] WriteFrame(DataItemClass[] DataItem, string MeterAddress, string PWD, int PWDType, string OperCode); //组写命令

        Results ExplainWriteFrame(byte[] bData);                     //解释写回的数据


        #endregion

    }
}
