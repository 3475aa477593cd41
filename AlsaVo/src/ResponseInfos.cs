/*
 * Two plain data holders with public read-write properties and no behaviour: ResponseInfos carries
 * contact and caller details plus a toaster_duration count, and OpalNotif carries the idInterne,
 * idFormejuridique and target strings.
 */
using ZalmeTro;
using System.Xml.Serialization;

namespace AlsaVo
{
    public class ResponseInfos
    {
        public string name { get; set; }
        public string firstname { get; set; }
        public string company { get; set; }
        public string gerant { get; set; }
        public string id_reper { get; set; }
        public string Forme_juridique{ get; set; }
        public string type_action { get; set; }
        public string other_parameter1 { get; set; }
        public string other_parameter2 { get; set; }
        /// <summary>
        /// The only non-string property; when never set it stays 0.
        /// </summary>
        public int toaster_duration { get; set; }
        public string caller_identifier { get; set; }
        public string caller_number { get; set; }
    }


    public class OpalNotif
    {
        public string idInterne { get; set; }
        public string idFormejuridique { get; set; }
        public string target { get; set; }
    }


   
}
