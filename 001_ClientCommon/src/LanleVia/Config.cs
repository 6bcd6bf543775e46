using LanleVia;



namespace LanleVia
{
    /// <summary>
    /// Has no members; the shared settings are in ConstFile.
    /// </summary>
    public class Config
    { 
    }
}
