namespace ZalraVan.Model.Abstract.Setting
{
    /// <summary>
    /// Drawing setting of the grid lines and their texts.
    /// </summary>
    public interface IXEP_DrawingSettingGrid : IXEP_DrawingSetting
    {
    }
}
