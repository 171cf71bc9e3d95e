/*
 * Holds one user's id, name, language, team code and two token strings as plain settable
 * properties. Nothing here validates, refreshes or masks the tokens.
 */
namespace TorreRix.Engine.API.DispatchQuai
{
    public class DispatchUser
    {
        #region Member variables

        private int mId;
        private string mUserName;
        private string mLanguage;
        private string mTeamCode;
        /// <summary>
        /// Both token strings are kept exactly as assigned and returned unchanged by their getters.
        /// </summary>
        private string mTokenSession;
        private string mTokenCarto;

        #endregion

        #region Public properties

        public int Id { get => mId; set => mId = value; }

        public string UserName { get => mUserName; set => mUserName = value; }

        public string Language { get => mLanguage; set => mLanguage = value; }

        public string TeamCode { get => mTeamCode; set => mTeamCode = value; }

        public string TokenSession { get => mTokenSession; set => mTokenSession = value; }

        public string TokenCarto { get => mTokenCarto; set => mTokenCarto = value; }

        #endregion
    }
}
