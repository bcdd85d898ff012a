using System.Collections.Generic;

namespace HL7Formatter
{
    /// <summary>
    /// Common base for every segment type. It stores which segment code it represents and an empty
    /// field list that starts out ready for use.
    /// </summary>
    public class HL7Segment
    {
        private List<HL7Fields> Fields;
        private HL7MessageName HL7MessageName;

        public HL7Segment(HL7MessageName hL7MessageName): this()
        {
            // Chaining to the private constructor ensures Fields is created before the name is
            // set.
            this.HL7MessageName = hL7MessageName;         
        }//FIN DEL CONSTRUCTOR

        /// <summary>
        /// Private, so every segment must be built with a segment name.
        /// </summary>
        private HL7Segment()
        {
            Fields = new List<HL7Fields>();
        }

    }//fin de la clase
}//fin del nameSpace
