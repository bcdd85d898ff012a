namespace HL7Formatter
{
    /// <summary>
    /// Enumerador de tipos de terminos  (componentes, subcomponentes, etc)
    /// </summary>
    public enum HL7TermType
    {
        //Segmento
        Segment,
        //Campo
        Field,
        //Componente
        Component,
        //SubComponente
        SubComponent,
        /// <summary>
        /// Used when a position belongs to none of the levels above.
        /// </summary>
        None
    };
}
