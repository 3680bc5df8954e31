/*
 * Returns the same fixed six-row table on every call; each row pairs a two-digit category code
 * with its Chinese label.
 */
namespace Protocol
{
    public class GetChileItem
    {

        public string[,] GetChildList(string ID)
        {
            //考虑再三点，别的数据类型考虑用新的函数，不要用这里
            string[,] strArray = { 
           
                            {"00","电量"},{"01","需量"},{"02","变量数据标识"}, 
                            {"03","事项"},{"04","参变量数据标识"},{"05","冻结数据"}
                            
                            };

            return strArray;

        }
    }

}
