/*
 * Holds one session's workflow state: three global strings, the popup list, the frame list and the
 * form contexts keyed by string. Form contexts live in a concurrent dictionary and are reached
 * through three internal methods. GetFormContext creates a context on demand, FindFormContext
 * never creates one, and SetFormContext replaces one. The FormContextes property exposes them as a
 * FormDictionary for serialization.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Core.Attributes.SessionPreservation;
using static TorreRix.Engine.Forms.FormBaseAbstract;
using FormDictionary = TorreRix.Engine.Core.FlowDictionary<string, TorreRix.Engine.Forms.FormBaseAbstract.FormContextClass>;
namespace TorreRix.Engine
{
    [SessionObject]
    public class SerializableWorkflowContexts
    {
        private string globalVar1;
        private string globalVar2;
        private string globalVar3;
        private List<ShowPopup> popups;
        private List<Frame> frames;
        protected internal readonly ConcurrentDictionary<string, FormContextClass> formContextes =
            new ConcurrentDictionary<string, FormContextClass>();
        
        [DebuggerHidden]
        public SerializableWorkflowContexts()
        {
            popups = new List<ShowPopup>();
            // Frames starts with one default Frame rather than empty, so a fresh instance already
            // has a frame.
            frames = new List<Frame> { new Frame() };
        }
        
        public string GlobalVar1 { get => globalVar1; set => globalVar1 = value; }
        public string GlobalVar2 { get => globalVar2; set => globalVar2 = value; }
        public string GlobalVar3 { get => globalVar3; set => globalVar3 = value; }

        public List<ShowPopup> Popups { get => popups; set => popups = value; }
        public List<Frame> Frames { get => frames; set => frames = value; }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void ClearFormContexts()
        {
            formContextes.Clear();
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal FormContextClass GetFormContext(string key)
        {
            if (key == null)
            {
                return null;
            }

            // A new FormContextClass is built on every call but is stored only when the key is
            // absent. When the key exists, the stored context is returned and the new one is
            // discarded.
            return formContextes.GetOrAdd(key, new FormContextClass());
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void SetFormContext(string key, FormContextClass formContext)
        {
            if (key == null)
            {
                return;
            }

            // The update delegate ignores the old context, so an existing entry is overwritten
            // with formContext.
            formContextes.AddOrUpdate(key, formContext, (id, oldFormContext) => formContext);
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal FormContextClass FindFormContext(string key)
        {
            if (key == null)
            {
                return null;
            }

            // Unlike GetFormContext, a missing key yields null and adds nothing.
            if (formContextes.TryGetValue(key, out FormContextClass formContext) == false)
            {
                return null;
            }

            return formContext;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public FormDictionary FormContextes
        {
            get
            {
                // Each read builds a new FormDictionary from the live dictionary.
                var result = new FormDictionary(formContextes);

                return result;
            }
            set
            {
                if (value == null)
                {
                    return;
                }

                // The setter merges rather than replaces. TryAdd leaves keys that already exist
                // with their current context, and entries absent from value are kept.
                foreach (KeyValuePair<string, FormContextClass> entry in value)
                {
                    formContextes.TryAdd(entry.Key, entry.Value);
                }
            }
        }
    }
}
