namespace TorreRix.Engine.Actions
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using Core.Interfaces.Operation;
    using Core;
    using Core.Interfaces;
    using Core.Interfaces.Actions;
    using Core.Linq.Scanner;
    using ExtensionMethods;
    using Interfaces;
    using TorreRix.Engine.Interfaces.Serialize;
    using Tools;

    /// <summary>
    ///     Logger spécial
    /// </summary>
    [XmlRoot(Namespace = "", IsNullable = false)]
    public sealed class Logger : ProcessAction, IScreenAction, IWaitScreenAction
    {
        #region Properties

        /// <summary>
        ///     Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
        [XmlAttribute]
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [only in dispatch store].
        /// </summary>
        /// <value><c>true</c> if [only in dispatch store]; otherwise, <c>false</c>.</value>
        [DefaultValue(false)]
        [XmlAttribute]
        public bool OnlyInDispatchStore { get; set; }

        /// <summary>
        ///     Gets or sets the level.
        /// </summary>
        /// <value>The level.</value>
        [XmlAttribute]
        [DefaultValue(LogLevel.Info)]
        public LogLevel Level { get; set; }

        #endregion Properties

        /// <summary>
        ///     Initialise une nouvelle instance de la classe <see cref="Logger" />.
        /// </summary>
        public Logger()
        {
            // Set explicitly so it matches the DefaultValue attribute, because XML serialization
            // leaves out a value equal to the default.
            this.Level = LogLevel.Info;
        }

        /// <summary>
        ///     Niveaux de log de la class <see cref="Logger" />.
        /// </summary>
        public enum LogLevel
        {
            /// <summary>
            /// The information
            /// </summary>
            Info,

            /// <summary>
            /// The error
            /// </summary>
            Error,

            /// <summary>
            /// The fatal
            /// </summary>
            Fatal,

            /// <summary>
            /// The warn
            /// </summary>
            Warn,

            /// <summary>
            /// The debug
            /// </summary>
            Debug
        }

        #region Overrides

        /// <summary>
        /// Replaces tags in the message against DataSource, then writes it at the chosen level.
        /// </summary>
        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // When only the dispatch store is wanted and the platform is not ASP.NET Core, the
            // message goes to the application log in the cache service and the level is ignored.
            // On ASP.NET Core it falls through to the normal level logging.
            if (OnlyInDispatchStore && !PlatformSpecificTools.IsAspNetCore)
            {
                context.Engine.GetCacheService().AddApplicationLog(WorkflowEngine.ReplaceTagsInternal(context, Message, DataSource), context);

                return new WorkflowResponse { Succeeded = true };
            }

            switch (Level)
            {
                case LogLevel.Fatal:
                    WorkflowEngine.PlatformSpecific.LogFatal(context, WorkflowEngine.ReplaceTagsInternal(context, Message, DataSource));
                    break;
                case LogLevel.Info:
                    WorkflowEngine.PlatformSpecific.LogInfo(context, WorkflowEngine.ReplaceTagsInternal(context, Message, DataSource));
                    break;
                case LogLevel.Error:
                    WorkflowEngine.PlatformSpecific.LogError(context, WorkflowEngine.ReplaceTagsInternal(context, Message, DataSource));
                    break;
                case LogLevel.Warn:
                    WorkflowEngine.PlatformSpecific.LogWarn(context, WorkflowEngine.ReplaceTagsInternal(context, Message, DataSource));
                    break;
                case LogLevel.Debug:
                    LoggingTools.LogDebug(WorkflowEngine.ReplaceTagsInternal(context, Message, DataSource), context);
                    break;
                // Reached only for values outside the declared levels, such as an integer cast
                // into the enum.
                default:
                    throw new NotSupportedException($"Not supported {Level}");
            }

            return new WorkflowResponse { Succeeded = true };
        }

        #endregion Overrides
    }
}
