/*
 * Converts a command's state to XML and back using reflection. Serialize and Deserialize both
 * collect the public properties marked with SaveAttribute, keyed by property name, and handle each
 * one by its declared type. Numbers, strings, int arrays and selections are written inline.
 * Virtual devices and stubs go through helpers, which in turn write the plan element, shape,
 * placement and label offset sub-elements. References to other elements are stored as id strings
 * and resolved through RepositoryService on load, so those elements must already be in the
 * repository when Deserialize runs. Each Load helper reads exactly the element and attribute names
 * that its Save counterpart writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using DaliControl.Core.Repository;
using DaliControl.Core.Shapes;
using DaliControl.Core.Buildings;
using DaliControl.Core.Floors;
using DaliControl.Core.Functions;
using DaliControl.Core.Interfaces;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Rooms;
using DaliControl.Core.Selections;
using DaliControl.Core.VirtualDevices;
using TraceLevel = System.Diagnostics.TraceLevel;

namespace DaliControl.Core.CommandInfrastructure {
    public partial class BaseCommand {

        /// <summary>
        /// Returns the value of the first text child. An element with no text child throws instead
        /// of giving an empty string.
        /// </summary>
        private string GetValueOfTextChild(XmlNode parent) {
            foreach(XmlNode node in parent.ChildNodes) {
                if(node.NodeType == XmlNodeType.Text) {
                    return node.Value;
                }
            }
            throw new Exception("Text node not found");
        }

        /// <summary>
        /// Searches only direct children and returns the first with the given name. A missing child
        /// throws, with the name in the message.
        /// </summary>
        private XmlNode GetNodeByName(XmlNode node, string name) {
            foreach(XmlNode child in node.ChildNodes) {
                if(child.Name == name) {
                    return child;
                }
            }
            throw new Exception("child not found " + name);
        }

        

        /// <summary>
        /// Maps each public member that carries a SaveAttribute to its property and attribute. A
        /// SaveAttribute on a field or other non-property member throws. Dictionary.Add rejects
        /// duplicate keys, so a second SaveAttribute on the same property also throws.
        /// </summary>
        private Dictionary<string, PropertySaveSet> GetPropertiesToSave() {
            var result = new Dictionary<string, PropertySaveSet>();
            foreach(var mi in GetType().GetMembers()) {
                foreach(var attr in mi.GetCustomAttributes(true)) {
                    if(attr is SaveAttribute) {
                        var pi = mi as System.Reflection.PropertyInfo;
                        if(pi != null) {
                            result.Add(pi.Name, new PropertySaveSet(pi, (SaveAttribute)attr));
                        } else {
                            throw new Exception("unexpected MemberInfoType");
                        }
                    }
                }
            }
            return result;
        }



        /// <summary>
        /// Writes one child element per saved property, named after that property, into whatever
        /// element the caller has open. Deserialize later matches these elements back to properties
        /// by name.
        /// </summary>
        public void Serialize(XmlWriter xmlWriter) {
            var pa = GetPropertiesToSave();
            foreach(var kvp in pa) {
                var pi = kvp.Value.PropertyInfo;
                if(pi != null) {
                    // Dispatches on the full name of the declared property type. A property
                    // declared with any type not listed here reaches the default case and throws.
                    switch(pi.PropertyType.FullName) {
                        case "System.Int32":
                            var v1 = pi.GetValue(this, null);
                            xmlWriter.WriteElementString(pi.Name, v1.ToString());
                            break;
                        case "System.String":
                            var v2 = pi.GetValue(this, null);
                            xmlWriter.WriteElementString(pi.Name, v2.ToString());
                            break;
                        // Example: an int[] of {3, 7} becomes an element named after the property,
                        // containing two value elements with the texts 3 and 7.
                        case "System.Int32[]":
                            xmlWriter.WriteStartElement(pi.Name);
                            var v3 = pi.GetValue(this, null);
                            foreach(int value in ((int[])v3)) {
                                xmlWriter.WriteElementString("value", value.ToString());
                            }
                            xmlWriter.WriteEndElement();
                            break;
                        // Only each selected item's Id is stored. The items themselves are
                        // resolved again from the repository on load.
                        case "DaliControl.Core.Selections.Selection":
                            xmlWriter.WriteStartElement(pi.Name);
                            var v4 = pi.GetValue(this, null);
                            var v5 = (Selection)v4;
                            foreach(ISelectable selectable in v5) {
                                xmlWriter.WriteElementString("value", selectable.Id);
                            }
                            xmlWriter.WriteEndElement();
                            break;
                        case "DaliControl.Core.VirtualDevices.IVirtualDevice":
                            SaveVirtualDevice(xmlWriter, kvp.Value);
                            break;
                        case "DaliControl.Core.VirtualDevices.IVirtualDeviceStub":
                            SaveVirtualDeviceStub(xmlWriter, kvp.Value);
                            break;
                        default:
                            Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl.Core\\CommandInfrastructure\\BaseCommandLoadAndSave.cs", 145, "BaseCommand", "unable to handle {0}", pi.PropertyType.FullName);
                            throw new Exception("unexpected property type " + pi.PropertyType.FullName);
                    }
                } else {
                    throw new Exception("unexpected MemberInfoType");
                }
            }
        }

        /// <summary>
        /// Expects the element that Serialize wrote into. Each element child is matched to a saved
        /// property by its name, so child order does not matter. A name with no matching property
        /// throws KeyNotFoundException from the dictionary lookup.
        /// </summary>
        public void Deserialize(XmlNode parent) {
            var pa = GetPropertiesToSave();
            foreach(XmlNode node in parent.ChildNodes) {
                switch(node.NodeType) {
                    case XmlNodeType.Element:
                        var pss = pa[node.Name];
                        switch(pss.PropertyInfo.PropertyType.FullName) {
                            case "System.Int32":
                                // Convert.ChangeType parses the text into the property's type, for
                                // example the text 42 into the Int32 value 42.
                                pss.PropertyInfo.SetValue(this, Convert.ChangeType(GetValueOfTextChild(node), pss.PropertyInfo.PropertyType), null);
                                break;
                            case "System.String":
                                pss.PropertyInfo.SetValue(this, Convert.ChangeType(node.InnerText, pss.PropertyInfo.PropertyType), null);
                                break;
                            case "System.Int32[]":
                                var values = new List<int>();
                                foreach(XmlNode child in node.ChildNodes) {
                                    if(child.NodeType == XmlNodeType.Element) {
                                        // Only element children become values, so text between the
                                        // value elements is skipped.
                                        values.Add((int)Convert.ChangeType(GetValueOfTextChild(child), typeof(int)));
                                    }
                                }
                                pss.PropertyInfo.SetValue(this, values.ToArray(), null);
                                break;
                            case "DaliControl.Core.Selections.Selection":
                                var selection = new Selection();
                                foreach(XmlNode child in node.ChildNodes) {
                                    if(child.NodeType == XmlNodeType.Element) {
                                        // Each stored id is fetched from the repository and cast
                                        // to ISelectable. The new Selection keeps the order in
                                        // which the ids were saved.
                                        selection.Add((ISelectable)RepositoryService.GetElementById(GetValueOfTextChild(child)));
                                    }
                                }
                                pss.PropertyInfo.SetValue(this, selection, null);
                                break;
                            case "DaliControl.Core.VirtualDevices.IVirtualDevice":
                                LoadVirtualDevice(node, pss);
                                break;
                            case "DaliControl.Core.VirtualDevices.IVirtualDeviceStub":
                                LoadVirtualDeviceStub(node, pss);
                                break;
                            default:
                                Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl.Core\\CommandInfrastructure\\BaseCommandLoadAndSave.cs", 225, "BaseCommand", "unable to handle {0}", pss.PropertyInfo.PropertyType.FullName);
                                throw new Exception("unexpected property type " + pss.PropertyInfo.PropertyType.FullName);
                        }
                        break;
                    // These node types are passed over. XmlDeclaration and any node type not
                    // listed here throw ArgumentOutOfRangeException.
                    case XmlNodeType.None:
                    case XmlNodeType.Attribute:
                    case XmlNodeType.Text:
                    case XmlNodeType.CDATA:
                    case XmlNodeType.EntityReference:
                    case XmlNodeType.Entity:
                    case XmlNodeType.ProcessingInstruction:
                    case XmlNodeType.Comment:
                    case XmlNodeType.Document:
                    case XmlNodeType.DocumentType:
                    case XmlNodeType.DocumentFragment:
                    case XmlNodeType.Notation:
                    case XmlNodeType.SignificantWhitespace:
                    case XmlNodeType.EndElement:
                    case XmlNodeType.EndEntity:
                        break;
                    case XmlNodeType.XmlDeclaration:
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Writes the stub's own id and its parent device's id as attributes of one element. A null
        /// stub writes id as the text null and writes no parent attribute.
        /// </summary>
        private void SaveVirtualDeviceStub(XmlWriter xmlWriter, PropertySaveSet propertySaveSet) {
            var value = (VirtualDevices.IVirtualDeviceStub)propertySaveSet.PropertyInfo.GetValue(this, null);
            xmlWriter.WriteStartElement(propertySaveSet.PropertyInfo.Name);
            // XmlWriter requires attributes to be written right after WriteStartElement and before
            // any child content, so these calls must come first.
            SaveId(xmlWriter, "id", value);
            if(value != null) {
                SaveId(xmlWriter, "parent", value.Parent);
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Finds the stub through its parent. The parent device is fetched from the repository by
        /// the parent attribute, and its Stubs are searched for the saved id, so the parent device
        /// must be loaded first.
        /// </summary>
        private void LoadVirtualDeviceStub(XmlNode node, PropertySaveSet propertySaveSet) {
            var attr = node.Attributes["id"];
            //element ist null
            if(attr.Value == "null") {
                propertySaveSet.PropertyInfo.SetValue(this, null, null);
                return;
            }
            //Über das parent-Attribut holen wir uns die VD
            var attrParent = node.Attributes["parent"];
            var vd = (VirtualDevices.IVirtualDevice) RepositoryService.GetElementById(attrParent.Value);
            foreach(var stub in vd.Stubs) {
                if(stub.Id == attr.Value) {
                    propertySaveSet.PropertyInfo.SetValue(this, stub, null);
                    return;
                }
            }
            // Reached when the parent device has no stub with the saved id.
            throw new Exception("stub not found");
        }

        /// <summary>
        /// SaveMethod.All writes the whole device, including its template id, plan element data and
        /// stub ids, so the device can be rebuilt from the file. SaveMethod.Id writes only the
        /// device id as the element's text.
        /// </summary>
        private void SaveVirtualDevice(XmlWriter xmlWriter, PropertySaveSet propertySaveSet) {
            var value = (VirtualDevices.IVirtualDevice) propertySaveSet.PropertyInfo.GetValue(this, null);
            switch(propertySaveSet.SaveAttribute.SaveMethod) {
                case SaveMethod.All:
                    xmlWriter.WriteStartElement(propertySaveSet.PropertyInfo.Name);
                    xmlWriter.WriteElementString("Id", value.Id);
                    xmlWriter.WriteElementString("Template", value.VirtualDeviceTemplate.Id);
                    xmlWriter.WriteElementString("Name", value.Name);
                    SavePlanElement(xmlWriter, value);
                    SaveStubIds(xmlWriter, value);
                    xmlWriter.WriteEndElement();
                    break;
                case SaveMethod.Id:
                    xmlWriter.WriteElementString(propertySaveSet.PropertyInfo.Name, value.Id);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Mirrors SaveVirtualDevice. All builds a new VirtualDevice from the saved template and
        /// then applies the saved id, name, plan element data and stub ids. Id resolves an existing
        /// device from the repository.
        /// </summary>
        private void LoadVirtualDevice(XmlNode node, PropertySaveSet propertySaveSet) {
            switch(propertySaveSet.SaveAttribute.SaveMethod) {
                case SaveMethod.All:
                    var templateNode = GetNodeByName(node, "Template");
                    var virtualDeviceTemplate = TemplateManager.TemplateManager.GetVirtualDeviceTemplateById(GetValueOfTextChild(templateNode));
                    var vd = new VirtualDevice(virtualDeviceTemplate, true);
                    vd.Id = GetValueOfTextChild(GetNodeByName(node, "Id"));
                    vd.Name = GetValueOfTextChild(GetNodeByName(node, "Name"));
                    // LoadPlanElement sets Id and Name again from the PlanElement sub-element, so
                    // those values are the ones that remain if they differ from the ones set just
                    // above.
                    LoadPlanElement(node, vd);
                    // Stub ids are applied after construction, so the rebuilt device's stubs carry
                    // the saved ids that stub references elsewhere point to.
                    LoadStubIds(node, vd);
                    propertySaveSet.PropertyInfo.SetValue(this, vd, null);
                    break;
                case SaveMethod.Id:
                    var id = GetValueOfTextChild(node);
                    var vdRef = (IVirtualDevice)RepositoryService.GetElementById(id);
                    propertySaveSet.PropertyInfo.SetValue(this, vdRef, null);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Writes stub ids in the order of the device's Stubs array, which LoadStubIds depends on.
        /// </summary>
        private void SaveStubIds(XmlWriter xmlWriter, IVirtualDevice vd) {
            xmlWriter.WriteStartElement("Stubs");
            foreach(var stub in vd.Stubs) {
                xmlWriter.WriteElementString("Id", stub.Id);
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Assigns ids by position: the i-th child of Stubs goes to the i-th stub of the freshly
        /// built device, for as many stubs as the template created. Any extra saved ids are
        /// ignored.
        /// </summary>
        private void LoadStubIds(XmlNode parent, IVirtualDevice vd) {
            var stubsNode = GetNodeByName(parent, "Stubs");
            for(int i = 0; i < vd.Stubs.Length; i++) {
                var node = stubsNode.ChildNodes[i];
                vd.Stubs[i].Id = GetValueOfTextChild(node);
            }
        }

        /// <summary>
        /// Writes the scalar properties as child elements named after the properties, which
        /// LoadPlanElement reads back through SetItemValue. The shape, placement and label offset
        /// sub-elements follow.
        /// </summary>
        private void SavePlanElement(XmlWriter xmlWriter, IPlanElement pe) {
            xmlWriter.WriteStartElement("PlanElement");
            xmlWriter.WriteElementString("Id", pe.Id);
            xmlWriter.WriteElementString("Name", pe.Name);
            xmlWriter.WriteElementString("LineWidth", pe.LineWidth.ToString());
            xmlWriter.WriteElementString("DisplayId", pe.DisplayId.ToString());
            // Stored as the member name that ToString returns, which Enum.Parse in LoadPlanElement
            // turns back into the value.
            xmlWriter.WriteElementString("PlanElementType", pe.PlanElementType.ToString());
            SaveShape(xmlWriter, pe.Shape);
            SavePlacement(xmlWriter, pe.Placement);
            SaveLabelOffset(xmlWriter, pe.LabelOffset);
            xmlWriter.WriteEndElement();
        }

        private void LoadPlanElement(XmlNode parent, IPlanElement pe) {
            var node = GetNodeByName(parent, "PlanElement");
            SetItemValue(node, "Id", pe);
            SetItemValue(node, "Name", pe);
            SetItemValue(node, "LineWidth", pe);
            SetItemValue(node, "DisplayId", pe);
            pe.PlanElementType = (PlanElementType)Enum.Parse(typeof(PlanElementType), GetValueOfTextChild(GetNodeByName(node, "PlanElementType")));
            pe.Shape = LoadShape(node);
            pe.Placement = LoadPlacement(node);
            pe.LabelOffset = LoadLabelOffset(node);
        }
        /// <summary>
        /// Sets a property by name through reflection. The public member with that name is taken as
        /// a property, and the child element with the same name is read as text and converted to
        /// the property's type with Convert.ChangeType. Example: a LineWidth element with the text
        /// 2 becomes 2 in LineWidth's numeric type. A name that matches no member throws.
        /// </summary>
        private void SetItemValue(XmlNode parent, string name, Object container) {
            System.Reflection.PropertyInfo pi = null;
            var mis = container.GetType().GetMembers();
            foreach(var mi in mis) {
                if(mi.Name == name) {
                    pi = (System.Reflection.PropertyInfo)mi;
                }
            }
            if(pi == null) { throw new Exception("property " + name + " not found"); }
            var value = GetValueOfTextChild(GetNodeByName(parent, name));
            pi.SetValue(container, Convert.ChangeType(value, pi.PropertyType), null);
        }
        //Wissen welcher Type. Daher können wir switch machen
        private void SaveShape(XmlWriter xmlWriter, IShape genericShape) {
            // ShapeType is written first so that LoadShape can choose the concrete class before it
            // reads that shape's own fields.
            xmlWriter.WriteStartElement("Shape");
            xmlWriter.WriteElementString("ShapeType", genericShape.ShapeType.ToString());
            switch(genericShape.ShapeType) {
                case ShapeType.Point:
                    var pointShape = (IPointShape)genericShape;
                    xmlWriter.WriteElementString("X", pointShape.Position.X.ToString());
                    xmlWriter.WriteElementString("Y", pointShape.Position.Y.ToString());
                    break;
                case ShapeType.Rectangle:
                    var rectangleShape = (IRectangularShape)genericShape;
                    xmlWriter.WriteElementString("X", rectangleShape.Vertex1.X.ToString());
                    xmlWriter.WriteElementString("Y", rectangleShape.Vertex1.Y.ToString());
                    // The Width and Height elements hold Vertex2's X and Y exactly as they are,
                    // and LoadShape puts them back into Vertex2.
                    xmlWriter.WriteElementString("Width", rectangleShape.Vertex2.X.ToString());
                    xmlWriter.WriteElementString("Height", rectangleShape.Vertex2.Y.ToString());
                    break;
                case ShapeType.Polygon:
                    var polygonShape = (IPolygonalShape)genericShape;
                    // Each vertex gets its own Point element, in the order GetPoints returns them.
                    foreach(var point in polygonShape.GetPoints()) {
                        xmlWriter.WriteStartElement("Point");
                        xmlWriter.WriteElementString("X", point.X.ToString());
                        xmlWriter.WriteElementString("Y", point.Y.ToString());
                        xmlWriter.WriteEndElement();
                    }
                    break;
                case ShapeType.Circle:
                    var circularShape = (ICircularShape) genericShape;
                    xmlWriter.WriteElementString("X", circularShape.Center.X.ToString());
                    xmlWriter.WriteElementString("Y", circularShape.Center.Y.ToString());
                    xmlWriter.WriteElementString("Radius", circularShape.Radius.ToString());
                    break;
                case ShapeType.Ellipse:
                    var ellipseShape = (IEllipticalShape) genericShape;
                    xmlWriter.WriteElementString("X", ellipseShape.Center.X.ToString());
                    xmlWriter.WriteElementString("Y", ellipseShape.Center.Y.ToString());
                    xmlWriter.WriteElementString("RadiusA", ellipseShape.RadiusA.ToString());
                    xmlWriter.WriteElementString("RadiusB", ellipseShape.RadiusB.ToString());
                    break;
                case ShapeType.Line:
                    var lineShape = (ILineShape) genericShape;
                    xmlWriter.WriteElementString("StartX", lineShape.Start.X.ToString());
                    xmlWriter.WriteElementString("StartY", lineShape.Start.Y.ToString());
                    xmlWriter.WriteElementString("EndX", lineShape.End.X.ToString());
                    xmlWriter.WriteElementString("EndY", lineShape.End.Y.ToString());
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Reads ShapeType and builds the matching concrete shape, filling it from the same child
        /// names SaveShape wrote. An unknown type name makes Enum.Parse throw. A parsed value with
        /// no case here throws ArgumentOutOfRangeException.
        /// </summary>
        private IShape LoadShape(XmlNode parent) {
            var node = GetNodeByName(parent, "Shape");
            var shapeType = (ShapeType)Enum.Parse(typeof(ShapeType), GetValueOfTextChild(GetNodeByName(node, "ShapeType")));
            IShape shape = null;
            switch(shapeType) {
                case ShapeType.Point:
                    var pointShape = new PointShape();
                    pointShape.Position = new GeometryLib.Vec2(Convert.ToDouble(GetValueOfTextChild(GetNodeByName(node, "X"))),
                        Convert.ToDouble(GetValueOfTextChild(GetNodeByName(node, "Y"))));
                    shape = pointShape;
                    break;
                case ShapeType.Rectangle:
                    var rectangleShape = new RectangularShape();
                    rectangleShape.Vertex1 = new GeometryLib.Vec2(Convert.ToDouble(GetValueOfTextChild(GetNodeByName(node, "X"))),
                        Convert.ToDouble(GetValueOfTextChild(GetNodeByName(node, "Y"))));
                    rectangleShape.Vertex2 = new GeometryLib.Vec2(Convert.ToDouble(GetValueOfTextChild(GetNodeByName(node, "Width"))),
                        Convert.ToDouble(GetValueOfTextChild(GetNodeByName(node, "Height"))));
                    shape = rectangleShape;
                    break;
                case ShapeType.Polygon:
                    var polygonShape = new PolygonalShape();
                    //Achtung, num children ist (points (ie. 6) + whitespaces(ie 13)) !
                    foreach(XmlNode child in node.ChildNodes) {
                        //point node found
                        if(child.Name == "Point") {
                            // Vertices are added in document order, which reproduces the saved
                            // point order.
                            polygonShape.AddVertex(new GeometryLib.Vec2(Convert.ToDouble(GetValueOfTextChild(GetNodeByName(child, "X"))),
                            Convert.ToDouble(GetValueOfTextChild(GetNodeByName(child, "Y")))));
                        }
                    }
                    shape = polygonShape;
                    break;
                case ShapeType.Circle:
                    var circularShape = new CircularShape();
                    circularShape.Center = new GeometryLib.Vec2(Convert.ToDouble(GetValueOfTextChild(GetNodeByName(node, "X"))), Convert.ToDouble(GetValueOfTextChild(GetNodeByName(node, "Y"))));
                    circularShape.Radius = Convert.ToDouble(GetValueOfTextChild(GetNodeByName(node, "Radius")));
                    shape = circularShape;
                    break;
                case ShapeType.Ellipse:
                    var ellipseShape = new EllipticalShape();
                    ellipseShape.Center = new GeometryLib.Vec2(Convert.ToDouble(GetValueOfTextChild(GetNodeByName(node, "X"))), Convert.ToDouble(GetValueOfTextChild(GetNodeByName(node, "Y"))));
                    ellipseShape.RadiusA = Convert.ToDouble(GetValueOfTextChild(GetNodeByName(node, "RadiusA")));
                    ellipseShape.RadiusB = Convert.ToDouble(GetValueOfTextChild(GetNodeByName(node, "RadiusB")));
                    shape = ellipseShape;
                    break;
                case ShapeType.Line:
                    var lineShape = new LineShape();
                    lineShape.Start = new GeometryLib.Vec2(Convert.ToDouble(GetValueOfTextChild(GetNodeByName(node, "StartX"))),
                        Convert.ToDouble(GetValueOfTextChild(GetNodeByName(node, "StartY"))));
                    lineShape.End = new GeometryLib.Vec2(Convert.ToDouble(GetValueOfTextChild(GetNodeByName(node, "EndX"))),
                        Convert.ToDouble(GetValueOfTextChild(GetNodeByName(node, "EndY"))));
                    shape = lineShape;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            return shape;
        }

        #region IId ref tokens
        /// <summary>
        /// A null placement still writes an empty Placement element, because LoadPlacement requires
        /// that element to exist.
        /// </summary>
        private void SavePlacement(XmlWriter xmlWriter, Placement placement) {
            xmlWriter.WriteStartElement("Placement");
            //can be null
            if(placement != null) {
                // Each reference is an attribute that holds the element's id, or the text null
                // when the reference is empty.
                SaveId(xmlWriter, "Building", placement.Building);
                SaveId(xmlWriter, "Floor", placement.Floor);
                SaveId(xmlWriter, "Room", placement.Room);
                SaveId(xmlWriter, "LightFixture", placement.LightFixture);
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Missing or null attributes give null references. An empty Placement element therefore
        /// loads as a Placement whose four parts are all null, not as a null Placement.
        /// </summary>
        private Placement LoadPlacement(XmlNode parent) {
            var node = GetNodeByName(parent, "Placement");
            var placement = new Placement((IBuilding)LoadId(node, "Building"), (IFloor)LoadId(node, "Floor"),
                (IRoom)LoadId(node, "Room"), (ILightFixture)LoadId(node, "LightFixture"));
            return placement;
        }

        private void SaveLabelOffset(XmlWriter xmlWriter, GeometryLib.Vec2 vec) {
            xmlWriter.WriteStartElement("LabelOffset");
            xmlWriter.WriteElementString("X", vec.X.ToString());
            xmlWriter.WriteElementString("Y", vec.Y.ToString());
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// X and Y are parsed with the current culture, as the shape coordinates are.
        /// </summary>
        private GeometryLib.Vec2 LoadLabelOffset(XmlNode parent) {
            var node = GetNodeByName(parent, "LabelOffset");
            var vec = new GeometryLib.Vec2(Convert.ToDouble(GetValueOfTextChild(GetNodeByName(node, "X"))),
                Convert.ToDouble(GetValueOfTextChild(GetNodeByName(node, "Y"))));
            return vec;
        }

        /// <summary>
        /// Writes an attribute on the element that is currently open, so it must be called before
        /// any child content is written into that element.
        /// </summary>
        private void SaveId(XmlWriter xmlWriter, string name, IId item) {
            if(item == null) {
                xmlWriter.WriteAttributeString(name, "null");
                return;
            }
            xmlWriter.WriteAttributeString(name, item.Id);
        }

        /// <summary>
        /// Returns null both for an absent attribute and for the null text. Any other value is
        /// resolved through the repository, so the referenced element must already be loaded.
        /// </summary>
        private IId LoadId(XmlNode node, string name) {
            var attr = node.Attributes[name];
            if(attr == null || attr.Value == "null") {
                return null;
            }
            return RepositoryService.GetElementById(attr.Value);
        }

        #endregion
    }
}
