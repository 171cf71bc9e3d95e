/*
 * Holds one config name beside the inherited credential; it starts null until set.
 */
namespace TorreRix.Engine.API.DispatchWeb.Request
{
	internal class GetCustomFieldsConfigRequest : RequestType
	{

		private string configName = null;

		public string ConfigName
		{
			get
			{
				return configName;
			}
			set
			{
				configName = value;
			}
		}

	}

}
