using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Xml.Serialization;
using TorreRix.Engine.API;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchMobile;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Recherche d'un package de la tournée
    /// </summary>
    [XmlRoot("FindPackage", Namespace = "", IsNullable = false)]
    public sealed class FindPackage : ProcessAction
    {
        /// <summary>
        /// Définit si l'action utilise un DTO ou directement des attributs standard
        /// </summary>
        /// <value><see cref="true" /> pour utiliser un DTO ; sinon, <see cref="false" /></value>
        [XmlAttribute(AttributeName = nameof(UseDto))]
        [DefaultValue(false)]
        public bool UseDto { get; set; }

        /// <summary>
        /// Action à charger lorsqu'un package est trouvé
        /// </summary>
        /// <value>Action à charger lorsqu'un package est trouvé</value>
        [XmlAttribute(AttributeName = nameof(OnPackageFound))]
        public string OnPackageFound { get; set; }

        /// <summary>
        /// Action à charger lorsqu'un package n'est pas trouvé
        /// </summary>
        /// <value>Action à charger lorsqu'un package n'est pas trouvé</value>
        [XmlAttribute(AttributeName = nameof(OnPackageNotFound))]
        public string OnPackageNotFound { get; set; }

        /// <summary>
        /// Indique si la fonction passe par un contexte ou si elle s'appuie directement sur les attributs enfants
        /// </summary>
        /// <value><boolean>true</boolean> si la fonction passe par un contexte ; sinon, <boolean>false</boolean></value>
        [XmlAttribute(AttributeName = nameof(UseContext))]
        [DefaultValue(false)]
        public bool UseContext { get; set; }

        /// <summary>
        /// Code barre de package à utiliser
        /// </summary>
        /// <value>Code barre de package à utiliser</value>
        [XmlAttribute(AttributeName = nameof(Barcode))]
        public string Barcode { get; set; }

        /// <summary>
        /// Référence 1 du package à utiliser
        /// </summary>
        /// <value>Référence 1 du package à utiliser</value>
        [XmlAttribute(AttributeName = nameof(Reference1))]
        public string Reference1 { get; set; }

        /// <summary>
        /// Référence 2 du package à utiliser
        /// </summary>
        /// <value>Référence 2 du package à utiliser</value>
        [XmlAttribute(AttributeName = nameof(Reference2))]
        public string Reference2 { get; set; }

        /// <summary>
        /// Référence 3 du package à utiliser
        /// </summary>
        /// <value>Référence 3 du package à utiliser</value>
        [XmlAttribute(AttributeName = nameof(Reference3))]
        public string Reference3 { get; set; }

        /// <summary>
        /// Référence 4 du package à utiliser
        /// </summary>
        /// <value>Référence 4 du package à utiliser</value>
        [XmlAttribute(AttributeName = nameof(Reference4))]
        public string Reference4 { get; set; }

        /// <summary>
        /// Référence 5 du package à utiliser
        /// </summary>
        /// <value>Référence 5 du package à utiliser</value>
        [XmlAttribute(AttributeName = nameof(Reference5))]
        public string Reference5 { get; set; }

        /// <summary>
        /// Référence 6 du package à utiliser
        /// </summary>
        /// <value>Référence 6 du package à utiliser</value>
        [XmlAttribute(AttributeName = nameof(Reference6))]
        public string Reference6 { get; set; }

        /// <summary>
        /// Référence 7 du package à utiliser
        /// </summary>
        /// <value>Référence 7 du package à utiliser</value>
        [XmlAttribute(AttributeName = nameof(Reference7))]
        public string Reference7 { get; set; }

        /// <summary>
        /// Référence 8 du package à utiliser
        /// </summary>
        /// <value>Référence 8 du package à utiliser</value>
        [XmlAttribute(AttributeName = nameof(Reference8))]
        public string Reference8 { get; set; }

        /// <summary>
        /// Indique si la recherche doit inclure aussi les numéros de packages nouveaux
        /// </summary>
        /// <value><boolean>true</boolean> pour inclure les nouveaux packages ; sinon, <boolean>false</boolean></value>
        [XmlAttribute(AttributeName = nameof(IncludeNewPackages))]
        [DefaultValue(false)]
        public bool IncludeNewPackages { get; set; }

        /// <summary>
        /// Méthode interne à charger lors du démarrage de l'API distante
        /// </summary>
        /// <param name="ctx">Informations de contexte pour l'exécution de l'action</param>
        /// <returns>Réponse de l'exécution de l'action</returns>
        internal override IWorkflowResponse RunCore(WorkflowContext ctx)
        {
            var stopf = default(Stopwatch);

            #region Directive de performance analysis

            // The stopwatch exists only when the slowdown finder option is on; the finally block
            // uses a null stopwatch to mean that timing is off.
            if (ctx.Engine.Options.Diagnostic.HardcoreSlowdownFinder)
            {
                stopf = new Stopwatch();
                stopf.Start();
            }

            #endregion

            try
            {
                // The query loads the round's packages with a fixed list of reference names; the
                // first entry is an empty string and the others come from StreamStateHolder.
                // Archived packages are included only when UseContext is true, and address and
                // consolidated route are loaded only when IncludeNewPackages is false.
                var resPackages = OrderQueries.GetPackages(ctx, new OrderQueries.OrderFormBase
                {
                    IncludeArchives = UseContext,
                    LoadColumns = false,
                    References = new List<string>
                    {
                        string.Empty,
                        StreamStateHolder.GetString(-2037954057),
                        StreamStateHolder.GetString(-2037954065),
                        StreamStateHolder.GetString(-2037954073),
                        StreamStateHolder.GetString(-2037954145),
                        StreamStateHolder.GetString(-2037954153),
                        StreamStateHolder.GetString(-2037954161),
                        StreamStateHolder.GetString(-2037954169),
                        StreamStateHolder.GetString(-2037954113),
                        StreamStateHolder.GetString(-2037954121),
                        StreamStateHolder.GetString(-2037954129),
                        StreamStateHolder.GetString(-2037954137),
                        StreamStateHolder.GetString(-2037954209)
                    },
                    LoadAddress = !IncludeNewPackages,
                    LoadConsolidatedRoute = !IncludeNewPackages
                });

                // A failed query response is returned as it is, so neither OnPackageFound nor
                // OnPackageNotFound runs when the packages could not be loaded.
                if (!resPackages.Succeeded)
                    return resPackages;

                // At most one package is kept: the first match on the first criterion that
                // resolves to a non-blank value.
                var package = InternalFindPackage(resPackages.Data, ctx);

                IWorkflowResponse res;

                // A found package with no OnPackageFound configured, or a missing package with no
                // OnPackageNotFound, falls through to a plain success response.
                if (package != null && !OnPackageFound.IsNullOrWhiteSpace())
                {
                    // With UseDto the raw package is passed to the next action; otherwise it is
                    // wrapped in a PackageViewModel whose flags are set from DataSource before the
                    // call.
                    if (UseDto)
                        res = WorkflowEngine.Exec(OnPackageFound, ctx, package);
                    else
                    {
                        var vm = new PackageViewModel(SourceColisageEnum.Ordre, package, null, ctx);
                        ViewModelBase.SetViewModelFlags(ctx, vm, DataSource);
                        res = WorkflowEngine.Exec(OnPackageFound, ctx, vm);
                    }
                }
                else if (package == null && !OnPackageNotFound.IsNullOrWhiteSpace())
                    res = WorkflowEngine.Exec(OnPackageNotFound, ctx, DataSource);
                else
                    res = new WorkflowResponse { Succeeded = true };

                return res;
            }
            finally
            {
                #region Directive de performance analysis

                if (stopf != null)
                {
                    stopf.Stop();

                    // Only runs slower than 250 ms are logged, so a 300 ms search writes one debug
                    // line and a 200 ms search writes nothing.
                    if (stopf.ElapsedMilliseconds > 250)
                    {
                        string name = nameof(FindPackage);

                        LoggingTools.LogDebug(string.Format(CultureInfo.InvariantCulture, "SlowdownFinder.{0} : {1} ms", name, stopf.ElapsedMilliseconds), ctx);
                    }
                }

                #endregion
            }
        }

        #region Méthodes privées

        /// <summary>
        /// Méthode interne à charger lors de la recherche des packages
        /// </summary>
        /// <param name="packages">Packages distants à filtrer</param>
        /// <param name="ctx">Contexte d'exécution</param>
        /// <returns>Package à utiliser</returns>
        private Package InternalFindPackage(List<Package> packages, WorkflowContext ctx)
        {
            // A null or empty package list gives "not found" before any tags are resolved.
            if (packages.IsCollectionNullOrEmpty())
                return null;

            string refBarcode;

            // Criteria are tried in a fixed order: barcode, then Reference1 to Reference8. The
            // first one whose tag-replaced value is not blank decides the result, even when no
            // package matches it, and later criteria are never tried.
            refBarcode = WorkflowEngine.ReplaceTagsInternal(ctx, Barcode, DataSource);
            if (!refBarcode.IsNullOrWhiteSpace())
                return packages.SafeFirstOrDefault(x => x.SafeBarcodes.SafeContains(refBarcode));

            refBarcode = WorkflowEngine.ReplaceTagsInternal(ctx, Reference1, DataSource);
            if (!refBarcode.IsNullOrWhiteSpace())
                return packages.SafeFirstOrDefault(x => Convert.ToString(x.Reference1).SafeEqualsEnsureNotNull(refBarcode));

            refBarcode = WorkflowEngine.ReplaceTagsInternal(ctx, Reference2, DataSource);
            if (!refBarcode.IsNullOrWhiteSpace())
                return packages.SafeFirstOrDefault(x => Convert.ToString(x.Reference2).SafeEqualsEnsureNotNull(refBarcode));

            refBarcode = WorkflowEngine.ReplaceTagsInternal(ctx, Reference3, DataSource);
            if (!refBarcode.IsNullOrWhiteSpace())
                return packages.SafeFirstOrDefault(x => Convert.ToString(x.Reference3).SafeEqualsEnsureNotNull(refBarcode));

            refBarcode = WorkflowEngine.ReplaceTagsInternal(ctx, Reference4, DataSource);
            if (!refBarcode.IsNullOrWhiteSpace())
                return packages.SafeFirstOrDefault(x => Convert.ToString(x.Reference4).SafeEqualsEnsureNotNull(refBarcode));

            refBarcode = WorkflowEngine.ReplaceTagsInternal(ctx, Reference5, DataSource);
            if (!refBarcode.IsNullOrWhiteSpace())
                return packages.SafeFirstOrDefault(x => Convert.ToString(x.Reference5).SafeEqualsEnsureNotNull(refBarcode));

            refBarcode = WorkflowEngine.ReplaceTagsInternal(ctx, Reference6, DataSource);
            if (!refBarcode.IsNullOrWhiteSpace())
                return packages.SafeFirstOrDefault(x => Convert.ToString(x.Reference6).SafeEqualsEnsureNotNull(refBarcode));

            refBarcode = WorkflowEngine.ReplaceTagsInternal(ctx, Reference7, DataSource);
            if (!refBarcode.IsNullOrWhiteSpace())
                return packages.SafeFirstOrDefault(x => Convert.ToString(x.Reference7).SafeEqualsEnsureNotNull(refBarcode));

            refBarcode = WorkflowEngine.ReplaceTagsInternal(ctx, Reference8, DataSource);
            if (!refBarcode.IsNullOrWhiteSpace())
                return packages.SafeFirstOrDefault(x => Convert.ToString(x.Reference8).SafeEqualsEnsureNotNull(refBarcode));

            // Reached only when every criterion resolves to blank.
            return null;
        }

        #endregion
    }
}
