using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.ExtensionMethods;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;

namespace TorreRix.Engine.Controls
{
    /// <summary>
    /// Class referenced in every UserControl file
    /// </summary>
    public class UserControlContainer : FlowControl
    {
        /// <summary>
        /// Initialize this control.
        /// </summary>
        public UserControlContainer()
        {
            // Every container gets the same fixed Id; it is removed from the tree when expanded,
            // so the duplicate is not looked up.
            Id = "Container";
        }

        #region Abstract methods
        protected override void Dettach(DettachParameters dettachParameters) { Extension.DoNothing(dettachParameters); }

        public override IWorkflowResponse Attach(AttachParameters workflowContext)
        {
            return new WorkflowResponse() { Succeeded = true };
        }

        internal override IWorkflowResponse FillData(FillDataContext workflowContext)
        {
            return new WorkflowResponse() { Succeeded = true };
        }

        internal override IWorkflowResponse FillData(FillDataContext workflowContext, IList viewModels)
        {
            throw new NotSupportedException();
        }

        protected internal override void SetActiveState(bool isEnabled, WorkflowContext workflowContext)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region Utility methods

        /// <summary>
        /// Copies the attributes of the user control container onto a control it contains.
        /// </summary>
        /// <param name="userControlContainer">The container whose attributes are copied.</param>
        /// <param name="control">The control receiving the attributes.</param>
        private static void InjectUserControlContainerAttributeToControl(UserControlContainer userControlContainer, FlowControl control)
        {
            // The container's scripts are placed before the control's own, so on load and unload
            // the container's code runs first.
            if (!userControlContainer.OnBeforeLoad.IsNullOrWhiteSpace())
            {
                if (control.OnBeforeLoad.IsNullOrWhiteSpace())
                    control.OnBeforeLoad = userControlContainer.OnBeforeLoad;
                else
                    control.OnBeforeLoad = userControlContainer.OnBeforeLoad + "\r\n" + control.OnBeforeLoad;
            }

            if (!userControlContainer.OnUnload.IsNullOrWhiteSpace())
            {
                if (control.OnUnload.IsNullOrWhiteSpace())
                    control.OnUnload = userControlContainer.OnUnload;
                else
                    control.OnUnload = userControlContainer.OnUnload + "\r\n" + control.OnUnload;
            }

            // Groups and classes are joined with a semicolon, container values first, so the
            // control keeps its own values alongside the inherited ones.
            if (!userControlContainer.Group.IsNullOrWhiteSpace())
            {
                if (control.Group.IsNullOrWhiteSpace())
                    control.Group = userControlContainer.Group;
                else
                    control.Group = userControlContainer.Group + ';' + control.Group;
            }

            if (!userControlContainer.Class.IsNullOrWhiteSpace())
            {
                if (control.Class.IsNullOrWhiteSpace())
                    control.Class = userControlContainer.Class;
                else
                    control.Class = userControlContainer.Class + ';' + control.Class;
            }

            // Enabled is not merged: the control's own setting wins and the container's applies
            // only when the control declares none.
            if (!userControlContainer.Enabled.IsNullOrWhiteSpace()
                && control.Enabled.IsNullOrWhiteSpace())
            {
                control.Enabled = userControlContainer.Enabled;
            }
        }

        /// <summary>
        /// Do replacement in workflow control content.
        /// </summary>
        /// <param name="innerControls">The content to replace.</param>
        /// <param name="workflowContext">The current context.</param>
        internal static void ReplaceUserControls(IInnerControls innerControls, WorkflowContext workflowContext)
        {
            IInnerControls contenuAvecListeControles = null;

            // The count is read on every pass because the list shrinks and grows while it is
            // walked.
            for (int i = 0; i < innerControls.Contenu.SafeListCount(); i++)
            {
                // S'il y a d'autres controles contenant des controles (groupe, grille, formulaire...)
                // On y applique la transformation recursive.
                IInnerControls innerEnumerable = innerControls.Contenu[i] as IInnerControls;
                contenuAvecListeControles = innerEnumerable;
                if (contenuAvecListeControles != null)
                {
                    ReplaceUserControls(contenuAvecListeControles, workflowContext);
                    // Nested containers are expanded in place by the recursive call, so the
                    // container entry itself is kept.
                    continue; // On passe à la liste suivante, pas besoin de transformer la liste d'entrée pour ce controle.
                }

                // Si c'est un UserControl...
                UserControlContainer userControl = innerControls.Contenu[i] as UserControlContainer;
                if (userControl != null)
                {
                    // On récupère l'instance du user control
                    innerControls.Contenu.RemoveAt(i);
                    // Stepping back after removal means the inserted copies start at the slot the
                    // user control occupied.
                    i--;

                    // Si le user control n'est pas nommé, on n'analyse pas son contenu.
                    if (!userControl.Name.IsNullOrWhiteSpace())
                    {
                        // Remembered so that, after the copies are inserted, the loop restarts on
                        // the first of them; a copy that is itself a container or user control is
                        // then expanded too.
                        int previousI = i;
                        // The name must match a user control declared on the current screen; an
                        // unnamed container is simply dropped with no content.
                        UserControl containedUserControl = workflowContext.Screen.GetDefinitions().Get(userControl.Name) as UserControl;
                        if (containedUserControl == null)
                            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Impossible de retrouver le UserControl '{0}' dans les contrôles de l'écran courant.", userControl.Name));

                        // On insère chaque nouveau controle à la place du UserControl d'origine.
                        // On ajoute une couche d'attribut par rapport au UserControl (Class, OnBeforeLoad, OnUnload etc;
                        foreach (FlowControl control in containedUserControl.Contenu)
                        {
                            // The shared template controls are bound to the current engine and
                            // screen before being cloned, so the copy is created in the right
                            // context.
                            control.Engine = workflowContext.Engine;
                            control.ScreenId = workflowContext.GetScreenCode();

                            // Each expansion works on a copy, so attributes injected from one
                            // container never leak into another use of the same user control.
                            FlowControl controlCopy = control.CloneControl(null, workflowContext.GetScreenCode(), false);
                            controlCopy.Initialize(workflowContext, control.IsInTemplate);

                            InjectUserControlContainerAttributeToControl(userControl, controlCopy);
                            // Pre-increment places each copy after the previous one, keeping the
                            // user control's declared order. Example: a container at index 2 with
                            // two controls becomes copies at 2 and 3.
                            innerControls.Contenu.Insert(++i, controlCopy);
                        }

                        // Les variables ne changent pas, car il n'y a pas de niveau de controle supplémentaire.
                        i = previousI;
                    } // ... else do nothing (userControl non nommé)

                } // ... else : do nothing : de simples controles sans controles-enfants qui ne sont pas des usercontrols.
            }
        }

        /// <summary>
        /// Check the container before do actions on it contents.
        /// </summary>
        /// <param name="workflowContext">The workflow context.</param>
        /// <returns>Workflow response with the result of container validation.</returns>
        internal override IWorkflowResponse Check(WorkflowContext workflowContext)
        {
            return base.Check(workflowContext);
        }

        /// <summary>
        /// Gets the value of this control.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public override object RootControl
        {
            // A container has no value of its own; its controls are expanded into the parent list.
            get { return null; }
        }

        #endregion

        #region Name
        /// <summary>
        /// UserControlContainer XML attribute which display the name.
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }
        #endregion
    }
}
