using System;
using System.Data;

namespace Win645_2007._2007DataItem
{
    /// <summary>
    /// Routes an eight-character hex data ID to the handler for its first byte. IDs whose first
    /// byte is 00 to 05 get their own class; every other value falls to DataItem10_1F. ID must have
    /// at least two hex characters, or Substring and Convert.ToByte throw.
    /// </summary>
    public class GetChildData : IGetChildItemByParentID
    {
        #region IGetChildItemByParentID 成员

        public DataTable GetChildItemByParentID(string ID)
        {
            string sub1 = ID.Substring(0, 2);
            byte dataCatalog = Convert.ToByte(sub1, 16);
            DataTable dt = null;
            IGetChildItemByParentID pIGCD = null;
            switch (dataCatalog)
            {
                case 0x00:
                    pIGCD = new DataItem00();
                    break;
                case 0x01:
                    pIGCD = new DataItem01();
                    break;
                case 0x02:
                    pIGCD = new DataItem02();
                    break;
                case 0x03:
                    pIGCD = new DataItem03();
                    break;
                case 0x04:
                    pIGCD = new DataItem04();
                    break;
                case 0x05:
                    pIGCD = new DataItem05();
                    break;
                default:
                    pIGCD = new DataItem10_1F();
                    break;
            }
            dt = pIGCD.GetChildItemByParentID(ID);
            return dt;
        }

        /// <summary>
        /// Same first-byte dispatch as GetChildItemByParentID. Any new data catalog must be added
        /// to both switches, or the tree and the detail list will disagree.
        /// </summary>
        public DataTable GetNodeListDetailsByID(string ID)
        {
            string sub1 = ID.Substring(0, 2);
            byte dataCatalog = Convert.ToByte(sub1, 16);
            DataTable dt = null;
            IGetChildItemByParentID pIGCD = null;
            switch (dataCatalog)
            {
                case 0x00:
                    pIGCD = new DataItem00();
                    break;
                case 0x01:
                    pIGCD = new DataItem01();
                    break;
                case 0x02:
                    pIGCD = new DataItem02();
                    break;
                case 0x03:
                    pIGCD = new DataItem03();
                    break;
                case 0x04:
                    pIGCD = new DataItem04();
                    break;
                case 0x05:
                    pIGCD = new DataItem05();
                    break;
                default:
                    pIGCD = new DataItem10_1F();
                    break;
            }
            dt = pIGCD.GetNodeListDetailsByID(ID);
            return dt;
        }

        #endregion
    }
}
