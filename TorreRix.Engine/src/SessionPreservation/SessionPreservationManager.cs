/*
 * Captures and restores the state of registered singleton objects as JSON snapshots. Registering
 * an object stores it per type in this manager and ensures its type has an entry in the static
 * TypeDataMap, whose property list drives every snapshot. CreateSnapshot turns each singleton into
 * a RequestTypeHolder of parallel property-name and value-string lists, optionally limited to one
 * category, and serializes the list. RestoreSnapshots merges one or more snapshot strings per type
 * and writes the values back into the registered singletons, calling the before and after
 * restoration hooks. Categorize assigns the numeric categories that the filter compares.
 */
using TorreRix.Engine.Core.Attributes.SessionPreservation;
using TorreRix.Engine.Core.Enums.SessionPreservation;
using TorreRix.Engine.Core.Interfaces.SessionPreservation;
using TorreRix.Engine.Interfaces.SessionPreservation;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using TorreRix.Engine.Interfaces;
using TorreRix.Engine.Tools;
using static TorreRix.Engine.WorkflowEngine;

namespace TorreRix.Engine.SessionPreservation
{
    public sealed partial class SessionPreservationManager : IWorkflowContextFactory
    {
        //! Variables/Properties

        public delegate int GetCategoryDelegate(ISessionDataPreservation sessionDataPreservation);
        /// <summary>
        /// These two maps are static and shared by every manager instance, unlike singletons.
        /// Categories maps each attribute's CategoryKey to the number returned by the delegate
        /// given to Categorize.
        /// </summary>
        private static readonly Dictionary<string, int> Categories = new Dictionary<string, int>();
        private static readonly Dictionary<RuntimeTypeHandle, List<PropertyCategory>> TypeDataMap = new Dictionary<RuntimeTypeHandle, List<PropertyCategory>>();
        private readonly Dictionary<RuntimeTypeHandle, object> singletons = new Dictionary<RuntimeTypeHandle, object>();
        private readonly WorkflowEngine workflowEngine;
        
        //! Constructors

        internal SessionPreservationManager(WorkflowEngine workflowEngine)
        {
            this.workflowEngine = workflowEngine;
        }

        //! (Public) Methods

        internal static void ApplySnapshot(object obj, RequestTypeHolder properties, WorkflowContext workflowContext, JsonSerializerSettings serializerSettings)
        {
            // Restoring does nothing when there is no target or no values.
            if (obj == null || properties == null || properties.PropertyData == null)
            {
                return;
            }

            var targetObj = obj as IBeforeSnapshotRestoration;
            targetObj?.BeforeSnapshotRestoration(workflowContext);

            var parser = new ReflectionExtensions.CustomValueParser((type, value, session) => JsonTools.Deserialize(type, value, serializerSettings));

            // TypeData and PropertyData are parallel lists: entry i of PropertyData holds the
            // value of the property named by entry i of TypeData. Properties are set in list
            // order, so when a merged holder names the same property twice, the later value wins.
            for (var i = 0; i < properties.TypeData.Count; i++)
            {
                var property = ReflectionExtensions.GetPropertyByName(properties.Type, properties.TypeData[i]);
                var newObj = ReflectionExtensions.ParseValueAs(property.PropertyType, properties.PropertyData[i], workflowContext, parser);
                property.SetValue(obj, newObj);
            }

                // Runs only after every property has been set, with a fresh workflow context when one was given.
                if (obj is IAfterSnapshotRestoration afterSnapshotRestoration)
                    afterSnapshotRestoration.AfterSnapshotRestoration(workflowContext?.CreateWorkflowContext());
        }

        internal static RequestTypeHolder CaptureSnapshot(object obj, RuntimeTypeHandle type, int? category, JsonSerializerSettings serializerSettings)
        {
            if (obj == null)
            {
                return null;
            }

            var obj2 = new RequestTypeHolder
            {
                Type = type,
                TypeData = new List<string>(),
                PropertyData = new List<string>()
            };

            var toBeParsed = new ReflectionExtensions.ValueFormatter(x => JsonTools.Serialize(x, serializerSettings));

            // The indexer throws for a type that was never registered. RegisterSingletonObject
            // registers the type of every stored singleton first.
            foreach (var sd in TypeDataMap[type])
            {
                // A property is skipped only when both the requested category and its own category
                // are set and they differ. With category 2, a property in category 1 is skipped,
                // while a property with no category, or any property in a full snapshot (category
                // null), is kept.
                if (category != null)
                {
                    if (sd.GetCategory() != null)
                    {
                        if (sd.GetCategory() != category)
                            continue;
                    }
                }
                var val = sd.GetProperty().GetValue(obj);
                // Empty collections and values that convert to null are left out, so restoring
                // leaves those properties at their current values.
                if (val is ICollection c && c.Count == 0)
                    continue;
                
                var data = ReflectionExtensions.ConvertToString<object>(val, sd.GetProperty().PropertyType, toBeParsed);
                if (data == null)
                    continue;

                obj2.TypeData.Add(sd.GetProperty().Name);
                obj2.PropertyData.Add(data);
            }

            // A type with nothing to record yields null, and CreateSnapshot then omits it.
            if (obj2.PropertyData.Count > 0)
            {
                return obj2;
            }

            return null;
        }

        public T RegisterSingleton<T>(T obj)
        {
            // Without the experimental flag, nothing is registered, but the object is still
            // returned so the call can wrap an assignment.
            if (WorkflowConfiguration.EnableExperimentalSessionPreservationSupport)
            {
                RegisterSingletonObject(obj);
            }
            return obj;
        }

        public void RegisterSingletonObject(object obj)
        {
            if (obj == null)
                throw new ArgumentNullException(nameof(obj));
            var t = ReflectionExtensions.GetTypeHandle<object>(obj);
            // A type is registered only once. Registering a second object of the same type
            // replaces the stored singleton.
            if (!TypeDataMap.ContainsKey(t))
                RegisterType(ReflectionExtensions.ResolveRuntimeType(t));
            singletons[t] = obj;
        }

        private static void InternalCategorize(GetCategoryDelegate getCategory)
        {
            MemberInfo[] dataSizes = ReflectionExtensions.GetAllMembers(typeof(DataSize));
            MemberInfo[] kinds = ReflectionExtensions.GetAllMembers(typeof(Kind));
            MemberInfo[] gdprs = ReflectionExtensions.GetAllMembers(typeof(Gdpr));
            MemberInfo[] changeFrequencies = ReflectionExtensions.GetAllMembers(typeof(ChangeFrequency));
            MemberInfo[] securityRequirements = ReflectionExtensions.GetAllMembers(typeof(SecurityRequirement));

            // Every combination of the five enums' members becomes one attribute. With three
            // members in each enum, this gives 3×3×3×3×3 = 243 entries. A later call overwrites
            // the same keys.
            foreach (MemberInfo sd in dataSizes)
                foreach (MemberInfo kind in kinds)
                    foreach (MemberInfo gdpr in gdprs)
                        foreach (MemberInfo cf in changeFrequencies)
                            foreach (MemberInfo sr in securityRequirements)
                            {
                                var attr = new SessionPropertyAttribute(ReflectionExtensions.GetEnumValue<DataSize>(sd), ReflectionExtensions.GetEnumValue<Kind>(kind), ReflectionExtensions.GetEnumValue<Gdpr>(gdpr), ReflectionExtensions.GetEnumValue<ChangeFrequency>(cf), ReflectionExtensions.GetEnumValue<SecurityRequirement>(sr));
                                Categories[attr.CategoryKey] = getCategory(attr);
                            }
        }

        private static void InternalCategorize(IEnumerable<PropertyCategory> sessionData)
        {
            foreach (PropertyCategory sd in sessionData)
            {
                // The indexer needs the property's CategoryKey to have been filled by the
                // combination loop above, otherwise it throws.
                sd.SetCategory(Categories[sd.GetAttribute().CategoryKey]);
            }
        }

        public static void Categorize(GetCategoryDelegate getCategory)
        {
            InternalCategorize(getCategory);

            // Properties of types registered before this call are recategorized here with the new
            // numbers.
            foreach (var kvPair in TypeDataMap)
                InternalCategorize(kvPair.Value);
        }
        
        public object TryGetObject(RuntimeTypeHandle typeHandle)
        {
            return singletons.TryGetValue(typeHandle, out object res) ? res : null;
        }

        public string CreateFullSnapshot()
        {
            return CreateSnapshot(null);
        }


        public string CreateSnapshot(int? category)
        {
            // The converter carries the requested category into nested session objects. Property
            // values are serialized with these settings inside CaptureSnapshot, while the outer
            // list below uses the default settings.
            var serializerSettings = CreateJsonSettings();

            serializerSettings.Converters.Add(new SessionObjectConverter(category, serializerSettings, workflowEngine));
            var data = new List<RequestTypeHolder>();

            foreach (var kvPair in singletons)
            {
                var serializeableObjectProperties = CaptureSnapshot(kvPair.Value, kvPair.Key, category, serializerSettings);

                if (serializeableObjectProperties != null)
                {
                    data.Add(serializeableObjectProperties);
                }
            }

            return JsonTools.Serialize(data, GetDefaultJsonSettings());
        }

        private static IEnumerable<RequestTypeHolder> MergeSnapshots(IEnumerable<string> snapshots)
        {
            Dictionary<RuntimeTypeHandle, RequestTypeHolder> actual = new Dictionary<RuntimeTypeHandle, RequestTypeHolder>();

            foreach (var snapshot in snapshots)
            {
                // The first holder seen for a type is kept, and later holders for that type append
                // their names and values to it. The first holder's own lists therefore grow.
                foreach (var snap in JsonTools.Deserialize<List<RequestTypeHolder>>(snapshot, GetDefaultJsonSettings()))
                {
                    if (!actual.ContainsKey(snap.Type))
                    {
                        actual.Add(snap.Type, snap);
                        continue;
                    }
                    actual[snap.Type].TypeData.AddRange(snap.TypeData);
                    actual[snap.Type].PropertyData.AddRange(snap.PropertyData);
                }
            }

            return actual.Values;
        }

        public void RestoreSnapshots(params string[] snapshots)
        {
            // A null or empty argument restores nothing.
            if (snapshots.IsCollectionNullOrEmpty())
                return;
            var serializerSettings = CreateJsonSettings();
            serializerSettings.Converters.Add(new SessionObjectConverter(-1, serializerSettings, workflowEngine));

            foreach (var snap in MergeSnapshots(snapshots))
            {
                // Only types that have a registered singleton in this manager are restored.
                // Snapshot entries for other types are dropped.
                if (!singletons.TryGetValue(snap.Type, out object obj)) continue;
                // Each restored object gets its own workflow context.
                ApplySnapshot(obj, snap, CreateWorkflowContext(), serializerSettings);
            }
        }

        [DebuggerHidden]
        public WorkflowContext CreateWorkflowContext()
        {
            // This manager's engine is preferred. When there is none, the currently running engine
            // is used, and if neither exists the call throws.
            if (workflowEngine != null)
                return Extension.CreateWorkflowContext(workflowEngine, false, workflowEngine.ScreenController.CurrentScreenId);
            if (WorkflowManager.IsRunning)
                return Extension.CreateWorkflowContext(WorkflowManager.CurrentEngine, false, WorkflowManager.CurrentEngine.ScreenController.CurrentScreenId);

            throw new InvalidOperationException("You can only create a workflow context outide of a workflow when run in a stateless environment.");
        }

        private sealed partial class PropertyCategory
        {
            private PropertyInfo property;
            private SessionPropertyAttribute attribute;
            private int? category;
            private bool isCategorized;
        }
    }
}
