using System.Data;

namespace Win645_2007._2007DataItem
{
    /// <summary>
    /// What each data item group of the tree (00, 01, 02 ...) offers to the pages.
    /// </summary>
    public interface IGetChildItemByParentID
    {
        /// <summary>
        /// The child rows of a node of the tree; an empty table for a leaf.
        /// </summary>
        DataTable GetChildItemByParentID(string ID);

        /// <summary>
        /// Every leaf under ID, fully described.
        /// </summary>
        DataTable GetNodeListDetailsByID(string ID);
    }

    /// <summary>
    /// Whether a data item can be read, written or both.
    /// </summary>
    public enum DataItemAtrribute
    {
        Read,
        Write,
        ReadWrite
    }
}
