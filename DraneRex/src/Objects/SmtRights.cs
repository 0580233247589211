namespace DraneRex.Objects
{
    /// <summary>
    /// Права пользователя на режимы работы: значение - индекс в массиве прав, полученном с сервера (TerminalBO.GetRigths);
    /// права идут в порядке процессов (ProcessTypes).
    /// </summary>
    public enum SmtRights
    {
        INVT = 0,
        ORCV = 1,
        PCTR = 2,
        IWFR = 3,
        IWTO = 4,
        ORSH = 5,
        WIWO = 6,
        ALCC = 8,
        MARK = 9,
        OINV = 12,
        OCPI = 13,
        SWPI = 14
    }
}
