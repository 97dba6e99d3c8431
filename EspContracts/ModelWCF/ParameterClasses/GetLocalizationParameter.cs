/*
 * Requests the text table for one Language code; the reply maps text keys to localized strings.
 */
using System.Collections.Generic;
using EspContracts.Model;

namespace EspContracts.ModelWCF.ParameterClasses
{
	public class GetLocalizationParameter
	{
		public Credentials Credentials { get; set; }
		public string Language { get; set; }
	}

	public class GetLocalizationReturnParameter
	{
		public Dictionary<string, string> Texts { get; set; }
	}
}
