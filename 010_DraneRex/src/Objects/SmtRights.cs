namespace DraneRex.Objects
{
    /// <summary>
    /// Права пользователя на режимы работы: значение - индекс в массиве прав, полученном с сервера (TerminalBO.GetRigths).
    /// </summary>
    public enum SmtRights
    {
        INVT = 0,
        ORCV,
        PCTR,
        IWFR,
        IWTO,
        ORSH,
        WIWO,
        ALCC,
        MARK,
        OINV,
        OCPI,
        SWPI
    }
}
