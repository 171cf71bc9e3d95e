/*
 * Carries a track identifier and an integer index beside the inherited credential.
 */
using System;


namespace TorreRix.Engine.API.DispatchWeb.Request
{
	internal class GetDriverInformationRequest : RequestType
	{

		private string idTrack = null;

		/// <summary>
		/// Starts at 0 when the caller gives no index.
		/// </summary>
		private int index = 0;

		public string IdTrack
		{
			get
			{
				return idTrack;
			}
			set
			{
				idTrack = value;
			}
		}

		public int Index
		{
			get
			{
				return index;
			}
			set
			{
				index = value;
			}
		}

	}

}
