namespace Protocol
{
    /// <summary>
    /// 关于数量相关的参数
    /// </summary>
    public static class ConfigPara
    {
        /// <summary>
        /// 0为总,1-64费率(默认64)
        /// </summary>
        public static int TariffyCount = 64;

        /// <summary>
        /// 日统计数量
        /// </summary>
        public static int DayCount = 12;
    }
}
