/*
 * Builds a tree of controllers, Velledex cards, ports and field devices from an FHX document
 * already loaded as XML. GetObjectTree first collects controllers, fieldbus IO cards and logical
 * field devices into three SortedLists keyed by name, creating each card's ports and per-port card
 * entries on the spot. It then links cards to controllers by controller name, and devices to ports
 * by the segments of each device's PATH. ExtractString and ExtractInt do the per-block attribute
 * reads, each with a fallback default. Only the static method can be used, because the constructor
 * is private.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using PrireLin;
using BrinoLin.BasicDataTypes;

namespace Briririx.ZenraFen.DeviceModel.Structure.Tagging.Velledex {
    public class FhxObjectTreeBuilder {
        private FhxObjectTreeBuilder() {
        }

        /// <summary>
        /// Returns null when the schema MAJOR_VERSION is below 9. Otherwise it returns the
        /// controllers ordered by name, possibly as an empty array. A document without that version
        /// node is processed with no version check at all.
        /// </summary>
        public static Controller[] GetObjectTree(XmlDocument xmlDoc) {
            SortedList controllers = new SortedList();
            SortedList cards = new SortedList();
            SortedList devices = new SortedList();

            XmlNode fhxnode = xmlDoc.SelectSingleNode("/fhx/block[@name='SCHEMA']/property[@name='MAJOR_VERSION']");
            if (fhxnode != null) {
                // Int32.Parse throws on a non-numeric value here, unlike ExtractInt, which falls
                // back to its default.
                int version = Int32.Parse( fhxnode.Attributes["value"].Value );
                if (version < 9) {
                    return null;
                }
            } 

            // extract controllers
            XmlNodeList nl = xmlDoc.SelectNodes("//block[@name='CONTROLLER_NODE']");
            foreach (XmlNode node in nl) {
                Controller ct = new Controller( ExtractString( node, "attribute[@name='NAME']", "value", ""  ),
                                               ExtractString( node, "property[@name='DESCRIPTION']", "value", "" ) );
                // SortedList.Add throws ArgumentException on a duplicate key, so two controllers
                // with the same NAME abort the whole build.
                controllers.Add( ct.Name, ct );
            }

            // extract cards and devices
            nl = xmlDoc.SelectNodes( "//block[@name='FIELDBUS_IO_CARD']");
            foreach (XmlNode node in nl) {
                // Only the exact string T, after the surrounding double quotes are trimmed, marks
                // a card as redundant.
                bool redundant = ("T" == ExtractString( node, "property[@name='REDUNDANT']", "value", "" ));

                VelledexCard card = new VelledexCard(
                    ExtractInt( node, "attribute[@name='CARD_SLOT']", "value", -1 ),
                    ExtractString( node, "attribute[@name='CONTROLLER']", "value", "" ),
                    ExtractString( node, "attribute[@name='IO_SUBSYSTEM']", "value", "" ),
                    redundant,
                    ExtractString( node, "property[@name='DESCRIPTION']", "value", "" ) );
                // Cards are keyed by controller, IO subsystem and card name joined with dots, so
                // equal card names under different controllers do not collide.
                cards.Add( String.Format( "{0}.{1}.{2}",card.ControllerName, card.IOSubSystem, card.Name ), card );

                XmlNodeList ports = node.SelectNodes( "descendant::block[@name='FIELDBUS_IO_PORT']" );
                foreach (XmlNode portNode in ports) {
                    VelledexPort port = new VelledexPort(
                        ExtractInt( portNode, "attribute[@name='POSITION']", "value", -1 ),
                        ExtractString( portNode, "property[@name='DESCRIPTION']", "value", "" ),
                        ExtractInt( portNode, "property[@name='PORT_ADDRESS']", "value", -1 ));
                    card.AddChild( port );
                    // Each port gets an FF-H1-Card device entry at the port's own address, using
                    // the port description as both its third text field and its description.
                    port.AddChild(
                        new VelledexFieldDevice(
                            port.Port_Address, 
                            "FF-H1-Card", 
                            "",
                            port.Description, 
                            "", 
                            port.Description, 
                            "PRIMARY DE") );
                    // A redundant card adds a SECONDARY entry at the next address. A port address
                    // of 5 gives 6, and a missing address of -1 gives 0.
                    if(card.Redundant) {
                        port.AddChild( new VelledexFieldDevice(
                            port.Port_Address +1, 
                            "FF-H1-Card", 
                            "",
                            port.Description, 
                            "", 
                            port.Description, 
                            "SECONDARY") );
                    }
                }
            }

            XmlNodeList fieldDevices = xmlDoc.SelectNodes("//block[@name='FIELDBUS_LOGICAL_DEVICE']");
            foreach (XmlNode node in fieldDevices) {
                VelledexFieldDevice fd = new VelledexFieldDevice(
                    ExtractInt( node, "block[@name='PORT_ASSIGNMENT']/property[@name='ADDRESS']", "value", -1 ),
                    ExtractString( node, "attribute[@name='NAME']", "value", "" ),
                    ExtractString( node, "block[@name='PORT_ASSIGNMENT']/property[@name='PATH']", "value", "" ),
                    ExtractString( node, "property[@name='PHYSICAL_DEVICE_ID']", "value", "" ),
                    ExtractString( node, "property[@name='REVISION']", "value", "" ),
                    ExtractString( node, "property[@name='DESCRIPTION']|attribute[@name='DESCRIPTION']", "value", "" ) ); 
                // Devices are keyed by NAME, so a duplicate device name also makes Add throw.
                devices.Add( fd.Name, fd );
            }
            
            // basic filling complete - start making links
            
            // put cards into controllers
            foreach (VelledexCard card  in cards.Values) {
                // The SortedList indexer yields null for an unknown key, so a card whose
                // controller block is absent is left out of the result without any error.
                Controller ct = controllers[card.ControllerName] as Controller;
                if ( ct != null ) {
                    ct.AddChild( card );
                }
            }
            // put device to cards
            foreach (VelledexFieldDevice efd in devices.Values) {
                string[] path = efd.Path.Split('/' );
                // path: controller/iosubsystem/card/port
                Controller ct = controllers[path[0]] as Controller;
                if (ct != null) {
                    foreach (VelledexCard card in ct.Cards) {
                        if (card.IOSubSystem == path[1] && card.Name == path[2] ) {
                            foreach (VelledexPort p in card.Ports) {
                                if (p.Name == path[3] ) {
                                    p.AddChild( efd );
                                    // This break leaves only the port loop, so the remaining cards
                                    // of the same controller are still compared against the path.
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // Copying Values keeps the SortedList key order, so the returned controllers come out
            // sorted by name.
            Controller[] returnValue = new Controller[ controllers.Count ];
            if(controllers.Count > 0 ) {
                controllers.Values.CopyTo( returnValue, 0 );
            }
            return returnValue;
        }

        /// <summary>
        /// Reads attributeName from the node that subNodePath selects, or from node itself when the
        /// path is null or empty. It returns defaultValue if the node or the attribute is missing.
        /// Double quotes are stripped from both ends, so "A1" becomes A1.
        /// </summary>
        private static string ExtractString( XmlNode node, string subNodePath, string attributeName, string defaultValue ) {
            if (!String.IsNullOrEmpty( subNodePath )) {
                node = node.SelectSingleNode( subNodePath );
            }
            if (node != null) {
                XmlAttribute attribute = node.Attributes[attributeName];
                if (attribute != null) {
                    return attribute.Value.Trim( new char[] { '"' } );
                }
            }

            return defaultValue;
        }

        /// <summary>
        /// Uses the same lookup as ExtractString but parses the raw value with no quote trimming.
        /// Any parse failure is swallowed and yields defaultValue, so a quoted "12" returns the
        /// default.
        /// </summary>
        private static int ExtractInt( XmlNode node, string subNodePath, string attributeName, int defaultValue ) {
            if (!String.IsNullOrEmpty( subNodePath )) {
                node = node.SelectSingleNode( subNodePath );
            }
            if (node != null) {
                XmlAttribute attribute = node.Attributes[attributeName];
                if (attribute != null) {
                    try {
                        return Int32.Parse( attribute.Value );
                    }
                    catch {
                    }
                }
            }

            return defaultValue;
        }
    
    
    }
}
