/*
 * Walks a function template's parameter presentation (tab groups, pages, parameter groups) and,
 * for groups that name a dynamic parameter class, creates that class and lets it rebuild the
 * group's controls for the function. After each such update a static event can announce the
 * function and the resulting presentation group to listeners.
 */
using System;
using System.Collections.Generic;
using DaliControl.Core.Attributes;
using DaliControl.Core.Attributes.PP;
using DaliControl.Core.Expressions;
using DaliControl.Core.Functions;
using DaliControl.Core.TemplateManager;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.DynamicParameterItems
{
    public static class DynamicParameterItemsUpdater
    {
        public static void UpdateFunctions(IEnumerable<IFunction> functions, bool skipUpdateFinished)
        {
            foreach (var function in functions)
            {
                UpdateFunction(function, skipUpdateFinished);
            }
        }

        public static void UpdateFunction(IFunction function, bool skipUpdateFinished)
        {
            // Templates without a presentation definition have no groups to update.
            if (function.FunctionTemplate.ParameterPresentationDefinition == null)
            {
                return;
            }
            foreach (var tab in function.FunctionTemplate.ParameterPresentationDefinition.ParameterTabGroups)
            {
                foreach (var page in tab.ParameterTabPage)
                {
                    foreach (var group in page.ParameterGroups)
                    {
                        if (group.DynamicParameter != null)
                        {
                            // The class reference is instantiated and must implement
                            // IDynamicParameterItem; otherwise the remaining groups of this page
                            // are skipped.
                            var dynamicParameterItem = ClassReferenceCreator.CreateClass(group.DynamicParameter) as IDynamicParameterItem;
                            if (dynamicParameterItem == null)
                            {
                                break;
                            }

                            PPGroup ppGroup = dynamicParameterItem.Update(function, group);
                            // Listeners are skipped when the caller asks for it or none are
                            // subscribed; either way, and also after raising, break leaves this
                            // page, so at most one dynamic group per page is updated while later
                            // pages are still visited.
                            if (skipUpdateFinished || UpdateFinished == null)
                            {
                                break;
                            }

                            UpdateFinished(null, new UpdateFinishedEventArgs(function, ppGroup));
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Static, so subscribers hear about every function updated here; the sender passed is
        /// always null.
        /// </summary>
        public static event EventHandler<UpdateFinishedEventArgs> UpdateFinished;
    }

    public class UpdateFinishedEventArgs : EventArgs
    {
        private IAttributed _attributed;
        private PPGroup _ppGroup;

        public UpdateFinishedEventArgs(IAttributed attributed, PPGroup ppGroup)
        {
            _attributed = attributed;
            _ppGroup = ppGroup;
        }

        public IAttributed Attributed
        {
            get { return _attributed; }
        }

        public PPGroup PPGroup
        {
            get { return _ppGroup; }
        }
    }
}
