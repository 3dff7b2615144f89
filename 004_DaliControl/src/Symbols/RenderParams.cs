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
        Size targetSize;

        public RenderParams(ExtendedParameterObject parameterObject, Definition definition, PageMode pageMode, Size targetSize)
        {
            this.parameterObject = parameterObject;
            this.definition = definition;
            this.pageMode = pageMode;
            this.targetSize = targetSize;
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

        public Size TargetSize
        {
            get { return targetSize; }
            set { this.targetSize = value; }
        }

        public object Clone()
        {
            RenderParams clone = new RenderParams(parameterObject, definition, pageMode, targetSize);
            clone.showIndividualLayers = showIndividualLayers;
            return clone;
        }
    }
}
