using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Collections;
using TorreRix.Engine.Interfaces.Controls;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;

namespace TorreRix.Engine.Controls.DispatchMobile
{
    public abstract partial class InstantMessagingDialogsListBoxAbstract : FlowControl, ISlidableControl, ISizableControl, IHeightControl
    {

        internal override IWorkflowResponse FillData(FillDataContext workflowContext)
        {
            // Nothing is loaded here, and the call always reports success.
            return new WorkflowResponse { Succeeded = true };
        }

        /// <summary>
        /// This control fills itself without a view model list, so the overload taking one is
        /// rejected.
        /// </summary>
        internal override IWorkflowResponse FillData(FillDataContext workflowContext, IList viewModels)
        {
            throw new NotSupportedException();
        }

        #region ShowScrollbar

        bool _showScrollBar;
        /// <summary>
        /// Détermine quel est le flag sur la visibilité de la barre de défilement.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool ShowScrollbar
        {
            get { return _showScrollBar; }
            set { _showScrollBar = value; }
        }

        #endregion

        #region FixedHeight

        string _fixedHeight;
        /// <summary>
        /// Retourne ou définit l'expression de la hauteur de la liste, en nombre de pixels.
        /// </summary>
        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string FixedHeight
        {
            get { return _fixedHeight; }
            set { _fixedHeight = value; }
        }
        /// <summary>
        /// Retourne la hauteur de la liste fixe calculée en nombre de pixels (valeur entière).
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public int? ComputedFixedHeight
        {
            get
            {
                // A new workflow context is built on each read, so repeated reads re-evaluate the
                // expression.
                var workflowContext = CreateWorkflowContext();
                // FixedHeight is an expression whose tags are replaced against the data source on
                // every read; the result is converted through FlowNumeric to a nullable pixel
                // count.
                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(workflowContext, FixedHeight, DataSource);
            }
        }

        #endregion

        #region HeightPercent

        string _heightPercent;
        /// <summary>
        /// Retourne ou définit l'expression numérique correspondant à la hauteur de la liste en pourcent.
        /// </summary>
        [XmlAttribute]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string HeightPercent
        {
            get { return _heightPercent; }
            set { _heightPercent = value; }
        }
        /// <summary>
        /// Retourne la hauteur de la liste en pourcent calculée à partir de <see cref="HeightPercent"/>.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public int? ComputedHeightPercent
        {
            get
            {
                var workflowContext = CreateWorkflowContext();
                // Same evaluation as ComputedFixedHeight, applied to the percent expression.
                return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(workflowContext, HeightPercent, DataSource);
            }
        }

        #endregion

        #region AutoHeight

        bool _autoHeight;
        /// <summary>
        /// Retourne ou définit le flag sur la hauteur auto.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public bool AutoHeight
        {
            get { return _autoHeight; }
            set { _autoHeight = value; }
        }

        #endregion

        public sealed class ViewModel : ViewModelBase
        {
            int _textColor;
            /// <summary>
            /// Retourne ou définit la couleur du texte.
            /// </summary>
            public int TextColor
            {
                get { return _textColor; }
                set { _textColor = value; }
            }

            int _textBackgroundColor;
            /// <summary>
            /// Retourne ou définit la couleur d'arrière plan du texte.
            /// </summary>
            public int TextBackgroundColor
            {
                get { return _textBackgroundColor; }
                set { _textBackgroundColor = value; }
            }

            bool _isMe;
            /// <summary>
            /// Retourne ou définit le flag pour indiquer que ce message a été envoyé par moi.
            /// </summary>
            public bool IsMe
            {
                get { return _isMe; }
                set { _isMe = value; }
            }

            string _message;
            /// <summary>
            /// Retourne ou définit le texte du message.
            /// </summary>
            public string Message
            {
                get { return _message; }
                set { _message = value; }
            }

            string _dateTimeLabel;
            /// <summary>
            /// Retourne ou définit la date de l'envoi du message.
            /// </summary>
            public string DateTimeLabel
            {
                get { return _dateTimeLabel; }
                set { _dateTimeLabel = value; }
            }

            ChatConversation.ConversationMessage _message2;
            [JsonIgnore]
            [XmlIgnore]
            internal ChatConversation.ConversationMessage InnerMessage
            {
                get { return _message2; }
                private set { _message2 = value; }
            }

            InstantMessagingDialogsListBoxAbstract _control;
            [JsonIgnore]
            [XmlIgnore]
            internal InstantMessagingDialogsListBoxAbstract Control
            {
                get { return _control; }
                private set { _control = value; }
            }

            internal ViewModel(InstantMessagingDialogsListBoxAbstract control, ChatConversation.ConversationMessage message, Engine.WorkflowContext workflowContext)
                : base(workflowContext)
            {
                Control = control;
                // Kept so engine code can reach the source message after construction; excluded
                // from JSON and XML output.
                InnerMessage = message;
                Message = message.Text;
                IsMe = message.IsMe;
                // Bubble colour follows the sender: green for own messages, blue for others; the
                // text is white on both.
                TextBackgroundColor = message.IsMe ? WorkflowTheme.NiceGreenRgb : WorkflowTheme.NiceBlueRgb;
                TextColor = WorkflowTheme.WhiteRgb;

                // The label is computed once here from the workflow's local clock; it does not
                // refresh as time passes, so "il y a 5mn" stays until the view model is rebuilt.
                var now = DateTimeTools.GetLocal(workflowContext);
                if (message.Date.Date == now.Date)
                {
                    // The relative label is used only when the message falls on today's local
                    // date; a message dated later today gives a negative delta, which is below 2
                    // seconds and so reads as "just now".
                    var delta = now - message.Date;
                    // Thresholds are checked from smallest upward: under 2 s is "just now", under
                    // 60 s counts seconds, under 60 min counts minutes, otherwise the clock time.
                    // A message 90 seconds old gives "il y a 1mn", since the cast truncates.
                    if (delta.TotalSeconds < 2)
                    {
                        // Only this label goes through translation; the seconds and minutes labels
                        // stay French whatever the culture.
                        DateTimeLabel = EmbeddedLocalization.GetTranslation("a l'instant", workflowContext).SafeToLower();
                    }
                    else if (delta.TotalMinutes < 1)
                    {
                        // The cast truncates toward zero, so 59.9 seconds shows as 59; this branch
                        // never shows fewer than 2 seconds.
                        DateTimeLabel = string.Format(CultureInfo.InvariantCulture, "il y a {0} secondes", (int)delta.TotalSeconds);
                    }
                    else if (delta.TotalHours < 1)
                    {
                        DateTimeLabel = string.Format(CultureInfo.InvariantCulture, "il y a {0}mn", (int)delta.TotalMinutes);
                    }
                    else
                    {
                        // Older messages from today show the time only, in the French culture, not
                        // the workflow culture.
                        DateTimeLabel = message.Date.ToString(DateTimeTools.ShortTimeFormat, EmbeddedLocalization.FrenchCultureInfo);
                    }
                }
                else if (now.Year == message.Date.Year)
                {
                    DateTimeLabel = message.Date.ToString(DateTimeTools.DatePattern, EmbeddedLocalization.FrenchCultureInfo);
                }
                else
                {
                    // A different year gets the full date and time so the label cannot be confused
                    // with the current year.
                    DateTimeLabel = message.Date.ToString(DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo);
                }

            }
        }
    }
}
