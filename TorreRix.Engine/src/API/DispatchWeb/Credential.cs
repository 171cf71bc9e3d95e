/*
 * Bundles the string values of a login context: license, login, password, email, language, two
 * tokens, two orderer codes and a consumer key. Each property stores and returns its string as
 * given, with no trimming, checking or encoding, and every field is null until set.
 */
namespace TorreRix.Engine.API.DispatchWeb
{
	public class Credential
	{
		private string license;

		private string login;

		private string password;

		private string eMail;

		private string language;

		/// <summary>
		/// The tokens sit beside login and password, and nothing here requires one group or the
		/// other, so any field a caller leaves unset stays null.
		/// </summary>
		private string connectionToken;

		private string ordererCode;

		private string delegateToken;

		private string consumerOrdererCode;

		private string consumerKey;

		public string License
		{
			get
			{
				return this.license;
			}
			set
			{
				this.license = value;
			}
		}

		public string Login
		{
			get
			{
				return this.login;
			}
			set
			{
				this.login = value;
			}
		}

		public string Password
		{
			get
			{
				return this.password;
			}
			set
			{
				this.password = value;
			}
		}

		public string EMail
		{
			get
			{
				return this.eMail;
			}
			set
			{
				this.eMail = value;
			}
		}

		public string Language
		{
			get
			{
				return this.language;
			}
			set
			{
				this.language = value;
			}
		}

		public string ConnectionToken
		{
			get
			{
				return this.connectionToken;
			}
			set
			{
				this.connectionToken = value;
			}
		}

		public string OrdererCode
		{
			get
			{
				return this.ordererCode;
			}
			set
			{
				this.ordererCode = value;
			}
		}

		public string DelegateToken
		{
			get
			{
				return this.delegateToken;
			}
			set
			{
				this.delegateToken = value;
			}
		}

		public string ConsumerOrdererCode
		{
			get
			{
				return this.consumerOrdererCode;
			}
			set
			{
				this.consumerOrdererCode = value;
			}
		}

		public string ConsumerKey
		{
			get
			{
				return this.consumerKey;
			}
			set
			{
				this.consumerKey = value;
			}
		}
	}
}
