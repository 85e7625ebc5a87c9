namespace Model.Entities
{
    /// <summary>
    /// The kind of request a journal-entry file answers; its name becomes the XML attribute's name.
    /// </summary>
    public enum TipoTramite
    {
        NumOrden,
        NumTramite
    }
}
