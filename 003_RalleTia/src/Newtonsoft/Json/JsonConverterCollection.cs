/*
 * An ordered, index-based list of JsonConverter objects, with all behaviour inherited from
 * Collection.
 */
using System.Collections.ObjectModel;

namespace Newtonsoft.Json {
	public class JsonConverterCollection : Collection<JsonConverter> {
	}
}
