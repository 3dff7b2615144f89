/*
 * Bundles what one rendering pass needs: the parameter object, the definition, the page mode and
 * the target size. Clone makes a shallow copy that shares the same parameter object and
 * definition.
 */
using System;

namespace DaliControl.Symbols
{
    using System.Drawing;

    class RenderParams : ICloneable
    {
        ExtendedParameterObject parameterObject;
        Definition definition;
        PageMode pageMode;
        bool showIndividualLayers;
        /// <summary>
        /// The width of this size drives the small, large, scale and ZoomFactor values that
        /// ConditionParser sets.
        /// </summary>
        Size targetSize2;

        public RenderParams(ExtendedParameterObject parameterObject, Definition definition, PageMode pageMode, Size targetSize2)
        {
            this.parameterObject = parameterObject;
            this.definition = definition;
            this.pageMode = pageMode;
            this.targetSize2 = targetSize2;
        }

        public ExtendedParameterObject ParameterObject
        {
            get { return parameterObject; }
        }

        public Definition Definition
        {
            get { return definition; }
        }

        public PageMode PageMode
        {
            get { return pageMode; }
        }

        /// <summary>
        /// Set after construction; Manager.Get copies its argument here.
        /// </summary>
        public bool ShowIndividualLayers
        {
            get { return showIndividualLayers; }
            set { showIndividualLayers = value; }
        }

        public Size TargetSize2
        {
            get { return targetSize2; }
            set { this.targetSize2 = value; }
        }

        public object Clone()
        {
            RenderParams clone = new RenderParams(parameterObject, definition, pageMode, targetSize2);
            clone.showIndividualLayers = showIndividualLayers;
            return clone;
        }
    }
}
