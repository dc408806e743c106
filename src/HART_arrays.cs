/*
 * Plain value types and enums for a HART device viewer. They cover connection settings, a device's
 * identity, ranges and measured variables, graph line descriptions, received command replies, and
 * codes for addressing mode, view type, status bits and frame direction. None of them has
 * behaviour, so any checks on the values are left to the code that fills or reads them.
 */
using System;

namespace HART_viewer
{
    public struct HART_SETTINGS
    {
		
		public int PreambuleCnt;
		public byte ShortAddres;
		public byte Manufacturer_code;
		public byte Device_type;
		public byte Device_ID0;
		public byte Device_ID1;
		public byte Device_ID2;
		public int HART_Software_version;
		public int HART_Device_Revision_Level;
		/// <summary>
		/// Selects one of the _POLLING addressing modes for connecting to the device.
		/// </summary>
		public _POLLING formatConnect;
    }
   /// <summary>
   /// In a new or default instance the string fields are null, not empty, so readers must handle
   /// null before using TAG, DESCRIPTION, MESSAGE or LONG_TAG.
   /// </summary>
   public struct _GENERIC_DEVICE_DATA
	{


		public string TAG;
		public string DESCRIPTION;

		public System.DateTime date;

		public string MESSAGE;

		public UInt16 ManufacturerCode;
		public UInt16 DeviceType;

		public UInt32 SerialNumber;
		public UInt32 AssemblyNumber;

		public byte Hardware_Vers;
		public byte Software_Vers;

		public string LONG_TAG;

		public UInt32 SerialNumSensor;

		public float PV_UpperLimit;
		public float PV_LowerLimit;

		public float PV_MinimalDempfLimit;

		public byte PVunits_Limit;

		public float PV_UpperRange;
		public float PV_LowerRange;

		public float PV_Dempfing;

		public byte PVunitsRange;

		public float Current;

		public float Pircent;

		public float PV_value;

		public float SV_value;

		public float TV_value;

		public float QV_value;

		public byte PV_unit_code;
		public byte SV_unit_code;
		public byte TV_unit_code;
		public byte QV_unit_code;

		public Byte PV_index;
		public Byte SV_index;
		public Byte TV_index;
		public Byte QV_index;

		public Byte LastVariableCode;

		public Byte AlarmCode;

		public Byte PollingAddres;

		public bool CurrentEna;

		public UInt16 ConfigChangeCount;
		
	}
	public struct _LineGraphs
    {
		public int Index;
		/// <summary>
		/// A reference to a ZedGraph point list, so copies of a _LineGraphs value share and change
		/// the same points.
		/// </summary>
		public ZedGraph.PointPairList line;
		public System.Drawing.Color col;
		public String Name;
		public String Type;
		public int Length;
		public int step;
		public int Mul;
	}
	
    public struct _INPUT_DATA{
		public byte CMD;
		public byte DataSize;
		/// <summary>
		/// Nothing here ties the array's length to DataSize. Copying the struct copies only the
		/// reference, so both copies see the same bytes.
		/// </summary>
		public byte[] InData;
		public byte Status1;
		public byte Status2;
		public bool isDone;
		public bool Check;
    }

    /// <summary>
    /// Only 0, 1 and 3 have names, so casting 2 gives an unnamed value that no member matches.
    /// </summary>
    public enum _POLLING
    {
    	Polling_addres = 0,
    	Unique_addres =  1,
    	All_device = 3,
    }

	public enum _TYPE_VIEW
	{
		DINAMIC_VAR = 1,
		PARAMETER1 =  2,
		PARAMETER2 =  3,
    }

	/// <summary>
	/// Each member is a distinct single bit, so one status byte can hold several flags; test one
	/// with a mask, e.g. (status &amp; 64) != 0 for CONFIG_CHANGED.
	/// </summary>
	public enum _STATUS_1{
		PV_OUT_OF_RANGE = 1,
		SV_OUT_OF_RANGE = 2,
		ANALOG_STURATE = 4,
		ANALOG_FIXED = 8,
		MORE_STATUS = 16,
		COLD_START = 32,    
		CONFIG_CHANGED = 64, 
		DEVICE_FAILED = 128 
	}

	/// <summary>
	/// Also single-bit flags, but no member has the value 4, so that bit of the byte has no name
	/// here.
	/// </summary>
	public enum _STATUS_2{
		NOT_DEFINED = 1,     
		BUFFER_OVFW = 2,
		CHECKSUMM_ERR = 8,
		FRAME_ERR = 16,   
		REWRITE_DATA = 32, 
		PARITY_ERR = 64,   
		COMMUNICATION_ERR = 128
	}

	public enum _DIRECTION
	{
		BURST =  1,
		MASTER = 2,
		SLAVE =  6,
    }

	public struct _VARIABLE
	{
		public byte Index;
		public string Type;
		public string Data;
		public byte data_view;
		public bool Update;
	}
}
