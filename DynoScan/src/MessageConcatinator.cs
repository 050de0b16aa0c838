using System.Windows.Forms;
using System.Collections;
using DynoScan;
using System.Text;

namespace DynoScan
{
	/// <summary>
	/// Collects vehicle information values that arrive in several messages, joins them per ECU and
	/// info type, and raises ParsedData once for each finished value.
	/// </summary>
	public class MessageConcatinator
	{
		/// <summary>
		/// Raised when a vehicle information value has been parsed.
		/// </summary>
        public delegate void ParsedDataEventHandler(DynoScanCommon.Mode9Data data, string parameterName, string parameterValue, string units, string key);
        public event ParsedDataEventHandler ParsedData;
        private ReceiveTracker tracker = new ReceiveTracker();
        public void Reset()
        {
            // Drops every partly received value, so any messages still waiting for the rest of
            // their parts are forgotten.
            tracker = new ReceiveTracker();
        }
        /// <summary>
        /// Parses special type messages
        /// </summary>
        /// <param name="data">
        /// A <see cref="DynoScanCommon.Mode9Data"/>
        /// </param>
        public void Parse(DynoScanCommon.Mode9Data data)
        {
            // The multi-message path runs first, and the single-message path only sees a message
            // that it declines.
            if (!HandleSpansMultipleMsgsInfoData(data))
                    HandleNotSpansMultipleMsgsInfoData(data);
        }

        private bool HandleSpansMultipleMsgsInfoData(DynoScanCommon.Mode9Data data)
        {
            // CAN data is never collected across messages; all of it goes to the single-message
            // path.
            if (data.isDataCAN)
                    return false;
            if (data.infoType == (byte)DynoScanCommon.Mode9InfoType.CALIBRATION_IDS)
            {
                    // A calibration ID count message sets up collection under the next info type,
                    // expecting num messages with every 5 joined into one value. With num 10, that
                    // gives two values keyed "1" and "2". A repeated count message replaces any
                    // collection already in progress for that ECU.
                    tracker.AddInfoTypeElement(data.addr, (byte)(data.infoType + 1), data.data.info.num, 1, 5); 
                    // raw data can spans multiple messages, so more processing required
                    return true;
            }
            if (data.infoType == (byte)DynoScanCommon.Mode9InfoType.CVN_IDS)
            {
                    // The CVN count works the same way with 4 messages per value. With num 8, that
                    // gives two values.
                    tracker.AddInfoTypeElement(data.addr, (byte)(data.infoType + 1), data.data.info.num, data.data.info.num / 4, 4);  
                    // raw data can spans multiple messages, so more processing required
                    return true;
            }
            if ((data.infoType == (byte)DynoScanCommon.Mode9InfoType.VIN) || (data.infoType == (byte)DynoScanCommon.Mode9InfoType.ESN))
            {
                    // Nothing is stored when no count message has set up collection for this ECU
                    // and info type, or when the message position is past the expected count.
                    tracker.StoreStringInfoType(data);
            }
            else
            {
                    // Other non-CAN info types go to the single-message path.
                    return false;  //will go handle with old way if not VIN or ESN
            }				
            // see if info is filled in and continue processing
            if (tracker.IsInfoTypeCompletelyReceived(data.addr, data.infoType))
            {
                string CALID = "";
                string CAL = "";
                string viftext = "";
                int cntr = 0;
                int itemcnt = 1;
                ReceiveTracker.InfoTypeElement element = tracker.GetInfoTypeElement(data.addr, data.infoType);
                    // Joins each run of msgsPerDataElement consecutive messages into one value.
                    // Messages left over, when the count is not a multiple, are never raised.
                    foreach (string dat in element.infoTypeStringData)
                    {
                        viftext += dat;
                        cntr++;
                        if (cntr % element.msgsPerDataElement == 0)
                        {
                                // Every value shares the name of the info type, and only the
                                // 1-based key tells them apart.
                                CALID = data.infoType.ToString();
                                string pname = DynoScanStrings.InfoTypeNames.GetString(CALID);

                                ParsedData(data, pname, viftext, CAL, itemcnt.ToString());
                                viftext = "";
                                cntr = 0;
                                itemcnt++;
                        }
                    }

                // Further messages of this type need a new count message before they are collected
                // again.
                tracker.RemoveInfoTypeElement(data.addr, data.infoType);
                return true;
            }
            // The message counts as handled even when nothing was stored, so it never reaches the
            // single-message path.
            return true; //return true as this message was handled
        }

        /// <summary>
        /// Handles saving InfoType extra data
        /// </summary>
        /// <param name="data">
        /// A <see cref="DynoScanCommon.Mode9Data"/>
        /// </param>
        private bool HandleNotSpansMultipleMsgsInfoData(DynoScanCommon.Mode9Data data)
        {
            // Only CAN VIN and ESN messages get here, because the multi-message path takes all
            // non-CAN ones.
            if ( (data.infoType == (byte)DynoScanCommon.Mode9InfoType.VIN) ||
                 (data.infoType == (byte)DynoScanCommon.Mode9InfoType.ESN) )   // individual messages for these InfoTypes so parse now
            {
                string key = data.infoType.ToString();
                string name = DynoScanStrings.InfoTypeNames.GetString(key);
                ParsedData(data, name, data.data.info.str, "", "1");
                return true; //return true as this message was handled
            }
            else if (data.infoType == (byte)DynoScanCommon.Mode9InfoType.CALIBRATION_ID_COUNT)
            { 
                string key = data.infoType.ToString();
                string name = DynoScanStrings.InfoTypeNames.GetString(key);
                // The count is shown as 8 hex digits, so 10 becomes "0000000A".
                ParsedData(data, name, data.data.info.num.ToString("X8"), "", "1");
                return true; //return true as this message was handled
            }
            else if (data.infoType == (byte)DynoScanCommon.Mode9InfoType.IGNITION_COUNTER)
            {
                // A CAN message carries 16 counter positions, and other messages carry 2.
                int dataOffset = (data.isDataCAN ? 16 : 2);
                
                // messages contain 1 - 16 ignition counters, iteratively sent out, data.dataItem is the current position
               
                int cuRecord = ((data.messageCount * dataOffset) - dataOffset) 
                                        + data.dataItem;
                // The record is (messageCount - 1) * offset + dataItem. For CAN, message 2 with
                // item 3 gives record 19 and key "<infoType>-19".
                string key = data.infoType.ToString() + "-" + cuRecord.ToString();
                string name = DynoScanStrings.InfoTypeNames.GetString(key);
                string units = DynoScanStrings.MetricUnits.GetString("48"); 
                if (units == null) units = "count"; // DI_BCM_IGNITION_COUNTER units is unavailable from the device so it is hardcoded here.
                ParsedData(data, name, data.data.info.num.ToString(), units, "1");
                return true;
            }		
            // Returning false means the message was not handled, and Parse takes no further
            // action.
            return false;
        }

    }

    /// <summary>
    /// Holds at most one partly received value per ECU and info type, because adding a value first
    /// removes any match.
    /// </summary>
    public class ReceiveTracker
    {
        public static readonly int MAX_INFO_TYPE = 8;
        
        private InfoTypeElementCollection infoTypeElements = new InfoTypeElementCollection();
        public ReceiveTracker()
        {
        }

        /// <summary>
        /// Returns null when nothing is being collected for this pair.
        /// </summary>
        public InfoTypeElement GetInfoTypeElement(byte ecu, byte infoType)
        {
            foreach(InfoTypeElement element in infoTypeElements)
            {
                if( (element.ecu == ecu) && (element.infoType == infoType) )
                    return element;
            }
            return null;
        }

        /// <summary>
        /// Removes only the first match, which is enough because adding keeps the pairs unique.
        /// </summary>
        public void RemoveInfoTypeElement(byte ecu, byte infoType)
        {
            for(int i = 0; i < infoTypeElements.Count; i++)
            {
                if( (infoTypeElements[i].ecu == ecu) && (infoTypeElements[i].infoType == infoType))
                {
                    infoTypeElements.RemoveAt(i);
                    return;
                }
            }

        }

        /// <summary>
        /// Creates messageCount empty slots. With a count of 0 the value is complete at once and
        /// yields nothing.
        /// </summary>
        public void AddInfoTypeElement(byte ecu, byte infoType, uint messageCount, uint dataElements, uint msgsPerDataElement)
        {
            RemoveInfoTypeElement(ecu, infoType);
            InfoTypeElement element = new InfoTypeElement();
            element.ecu = ecu;
            element.infoType = infoType;
            element.dataElements = dataElements;
            element.expectedMsgs = messageCount;
            element.msgsPerDataElement = msgsPerDataElement;
            element.infoTypeStringData = new string[messageCount];
            infoTypeElements.Add(element);
        }

        /// <summary>
        /// Returns false when there is no value for this pair, and also while any slot is null or
        /// empty.
        /// </summary>
        public bool IsInfoTypeCompletelyReceived(byte ecu, byte infoType)
        {
            foreach(InfoTypeElement element in infoTypeElements)
            {
                if( (element.ecu == ecu) && (element.infoType == infoType) )
                {
                    foreach(string dat in element.infoTypeStringData)
                    {
                        if (dat == null)
                            return false;
                        if (dat.Length == 0)
                            return false;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// messageCount is the 1-based slot position. A repeated position overwrites the text
        /// stored earlier.
        /// </summary>
        public bool StoreStringInfoType(DynoScanCommon.Mode9Data data)
        {
            InfoTypeElement element = GetInfoTypeElement(data.addr, data.infoType);
            if (element == null)
                return false;
            if (data.messageCount > element.expectedMsgs)
                return false;
            
            // A blank payload is stored as one space, so the slot still counts as received and the
            // space becomes part of the joined text.
            if (data.data.info.str == "")
                element.infoTypeStringData[data.messageCount-1] = " ";
            else
                element.infoTypeStringData[data.messageCount-1] = data.data.info.str;
            
            return true;
        }

        /// <summary>
        /// A list that only holds InfoTypeElement items, built on CollectionBase.
        /// </summary>
        public class InfoTypeElementCollection : System.Collections.CollectionBase
        {
            public int Add(InfoTypeElement data)
            {
                return base.List.Add(data);
            }
            
            public InfoTypeElement this[int idx]
            {
	            get { return ((InfoTypeElement)base.List[idx]); }
	            set { base.List[idx] = value; }
            }
        }

        /// <summary>
        /// Tracking state for one ECU and info type. AddInfoTypeElement sets the slots and
        /// msgsPerDataElement.
        /// </summary>
        public class InfoTypeElement
        {
            public byte ecu;
            public byte infoType;
            public uint expectedMsgs;
            public uint dataElements;
            public uint msgsPerDataElement;
            public string[] infoTypeStringData;

            public InfoTypeElement()
            {
                ecu = 0;
                expectedMsgs = 0;
                infoType = 0;
                dataElements = 0;
            }
        }


    }
}//end namespace DynoScan
