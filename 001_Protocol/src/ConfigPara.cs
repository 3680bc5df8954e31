namespace Protocol
{
    public static class ConfigPara
    {
        /// <summary>
        /// 费率个数
        /// </summary>
        public static int TariffyCount = 4;
        /// <summary>
        /// 日冻结个数
        /// </summary>
        public static int DayCount = 12;

    }
}
