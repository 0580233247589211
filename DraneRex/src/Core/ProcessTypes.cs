namespace DraneRex.Core
{
    /// <summary>
    /// Процессы (режимы работы) терминала. Значения 0..17 - индексы в списке процессов MainModel (CreateProcesses).
    /// </summary>
    public enum ProcessTypes
    {
        UNKNOWN = -1,
        INVT = 0,
        ORCV,
        PCTR,
        IWFR,
        IWTO,
        ORSH,
        WIWO,
        ORDZ,
        ALCC,
        MARK,
        GHLP,
        DISC,
        OINV,
        OCPI,
        SWPI,
        RALLEMEX,
        PORD,
        INVTF
    }
}
