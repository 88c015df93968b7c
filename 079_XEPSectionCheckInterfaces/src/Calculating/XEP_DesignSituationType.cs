namespace XEP_SectionCheckInterfaces.Calculating
{
    /// <summary>
    /// Design situation (combination type) ids of the combinations handed over by the host.
    /// 5, 6, 9 and 10 are left out: the converters use them as fixed ids of the frequent and
    /// quasi-permanent situations.
    /// </summary>
    public enum XEP_DesignSituationType
    {
        ENVELOP_ULS = 0,
        ENVELOP_SLS = 1,
        LINEAR_ULS = 2,
        LINEAR_SLS = 3,
        STANDARD_ULS = 4,
        ACCIDENTAL_ULS_PSI1 = 7,
        ACCIDENTAL_ULS_PSI2 = 8,
        SEISMIC_ULS = 11,
        STANDARD_EN_SLS = 12,
        CHARACTERISTIC_SLS = 13,
        ACCIDENTAL_ULS = 14,
        OCCASINAL_SLS = 15
    }
}
