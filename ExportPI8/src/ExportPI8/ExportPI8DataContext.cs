/*
 * Maps two SQL Server tables, dbo.Equipment and dbo.SystemInfo, to LINQ to SQL entity classes that
 * each hold one row. The mapping attributes bind each public property to a column and its SQL
 * type, and point LINQ to SQL at a private backing field through Storage. When rows are loaded,
 * the fields are filled directly and no change events fire. Every property setter does the same
 * three steps: it ignores a value equal to the current one, raises PropertyChanging, stores the
 * value, then raises PropertyChanged with the property's name. Each class keeps one static
 * PropertyChanging argument that all of its instances share.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace ExportPI8
{
	/// <summary>
	/// Each Equipment holds one row of dbo.Equipment and is identified by the string column pk
	/// alone. The change-notification interfaces let a DataContext, or any other listener, observe
	/// edits as they are made.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Equipment")]
	public class Equipment : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single static instance with an empty property name serves every PropertyChanging
		/// notice of every Equipment. Nothing is allocated per change, but a listener cannot tell
		/// from this event which property is about to change. Only the later PropertyChanged event
		/// carries the name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		/// <summary>
		/// Holds a non-null VarChar(16) column. It has the same name and type as SystemInfo's key,
		/// but no association between the two tables is declared here.
		/// </summary>
		private string _system_name;
		private short _ex_id;
		/// <summary>
		/// Backing field for the primary key, a VarChar(24).
		/// </summary>
		private string _pk;
		private string _ex_name;
		private string _ex_type;
		/// <summary>
		/// Holds the address columns as plain text. Nothing here parses or checks their format.
		/// </summary>
		private string _ip_address;
		private string _subnet;
		private string _gateway;
		/// <summary>
		/// Port numbers are plain ints mapped to Int NOT NULL. Nothing limits them to the 0–65535
		/// range here, and a new instance starts at 0.
		/// </summary>
		private int _webs_port;
		private int _tcp_port;
		private int _udp_port;
		private int _multicast_port;
		/// <summary>
		/// Holds the WAN address, an NVarChar (Unicode) column, while the LAN address columns above
		/// are VarChar.
		/// </summary>
		private string _wan_ip_addr;
		private int _wan_webs_port;
		private int _wan_tcp_port;
		private int _wan_udp_port;
		private short _network_id;
		/// <summary>
		/// Holds a SmallInt column; despite its name, this is not the key of the table.
		/// </summary>
		private short _id;
		/// <summary>
		/// Holds the TinyInt column, so it is limited to 0–255 by the byte type.
		/// </summary>
		private byte _fs;
		private short _len;
		private string _range;
		/// <summary>
		/// Holds the first of eight parallel VarChar(6) columns. The setters do not enforce the
		/// six-character limit, so it is enforced only by the database.
		/// </summary>
		private string _bgm_input_no1;
		private string _bgm_input_no2;
		private string _bgm_input_no3;
		private string _bgm_input_no4;
		private string _bgm_input_no5;
		private string _bgm_input_no6;
		private string _bgm_input_no7;
		private string _bgm_input_no8;
		/// <summary>
		/// Holds a yes/no-style column as a VarChar(MAX) string, not a bool. Any text is accepted
		/// and compared as text.
		/// </summary>
		private string _is_receive_multicast;
		private string _is_connectable;
		
		/// <summary>
		/// A new instance leaves every string null and every number zero. Columns marked NOT NULL
		/// therefore need values before the row is inserted.
		/// </summary>
		public Equipment()
		{
		}
		
		/// <summary>
		/// Setter pattern shared by every property: compare, notify "changing", write the field,
		/// then notify "changed" with the literal property name. That literal must match the
		/// property name for bound listeners to react.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_system_name", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string system_name
		{
			get
			{
				return this._system_name;
			}
			set
			{
				// For strings, != compares contents. Assigning an equal string, even a different
				// instance, raises no events and leaves the entity unmodified.
				if ((this._system_name != value))
				{
					// The "changing" notice must come before the write, so a listener can still
					// read the old value. Reversing the order would hand it the new value as the
					// original.
					this.SendPropertyChanging();
					this._system_name = value;
					this.SendPropertyChanged("system_name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ex_id", DbType="SmallInt NOT NULL")]
		public short ex_id
		{
			get
			{
				return this._ex_id;
			}
			set
			{
				if ((this._ex_id != value))
				{
					this.SendPropertyChanging();
					this._ex_id = value;
					this.SendPropertyChanged("ex_id");
				}
			}
		}
		
		/// <summary>
		/// Maps the table's only key column. The setter accepts a new value like any other column,
		/// so code that changes it on a tracked row is changing the row's identity.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pk", DbType="VarChar(24) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string pk
		{
			get
			{
				return this._pk;
			}
			set
			{
				if ((this._pk != value))
				{
					this.SendPropertyChanging();
					this._pk = value;
					this.SendPropertyChanged("pk");
				}
			}
		}
		
		/// <summary>
		/// Maps a nullable column: unlike most string columns here, it has no CanBeNull=false, so
		/// null is written as SQL NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ex_name", DbType="VarChar(16)")]
		public string ex_name
		{
			get
			{
				return this._ex_name;
			}
			set
			{
				if ((this._ex_name != value))
				{
					this.SendPropertyChanging();
					this._ex_name = value;
					this.SendPropertyChanged("ex_name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ex_type", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string ex_type
		{
			get
			{
				return this._ex_type;
			}
			set
			{
				if ((this._ex_type != value))
				{
					this.SendPropertyChanging();
					this._ex_type = value;
					this.SendPropertyChanged("ex_type");
				}
			}
		}
		
		/// <summary>
		/// Maps a NOT NULL VarChar(MAX) column; the setter accepts any text, with no address
		/// validation.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ip_address", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string ip_address
		{
			get
			{
				return this._ip_address;
			}
			set
			{
				if ((this._ip_address != value))
				{
					this.SendPropertyChanging();
					this._ip_address = value;
					this.SendPropertyChanged("ip_address");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_subnet", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string subnet
		{
			get
			{
				return this._subnet;
			}
			set
			{
				if ((this._subnet != value))
				{
					this.SendPropertyChanging();
					this._subnet = value;
					this.SendPropertyChanged("subnet");
				}
			}
		}
		
		/// <summary>
		/// Maps the other nullable string column in this class. Null here maps to SQL NULL rather
		/// than being rejected.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gateway", DbType="VarChar(MAX)")]
		public string gateway
		{
			get
			{
				return this._gateway;
			}
			set
			{
				if ((this._gateway != value))
				{
					this.SendPropertyChanging();
					this._gateway = value;
					this.SendPropertyChanged("gateway");
				}
			}
		}
		
		/// <summary>
		/// Maps a port column; because the field is an int, a never-assigned port is sent as 0, not
		/// NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_webs_port", DbType="Int NOT NULL")]
		public int webs_port
		{
			get
			{
				return this._webs_port;
			}
			set
			{
				if ((this._webs_port != value))
				{
					this.SendPropertyChanging();
					this._webs_port = value;
					this.SendPropertyChanged("webs_port");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tcp_port", DbType="Int NOT NULL")]
		public int tcp_port
		{
			get
			{
				return this._tcp_port;
			}
			set
			{
				if ((this._tcp_port != value))
				{
					this.SendPropertyChanging();
					this._tcp_port = value;
					this.SendPropertyChanged("tcp_port");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_udp_port", DbType="Int NOT NULL")]
		public int udp_port
		{
			get
			{
				return this._udp_port;
			}
			set
			{
				if ((this._udp_port != value))
				{
					this.SendPropertyChanging();
					this._udp_port = value;
					this.SendPropertyChanged("udp_port");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_multicast_port", DbType="Int NOT NULL")]
		public int multicast_port
		{
			get
			{
				return this._multicast_port;
			}
			set
			{
				if ((this._multicast_port != value))
				{
					this.SendPropertyChanging();
					this._multicast_port = value;
					this.SendPropertyChanged("multicast_port");
				}
			}
		}
		
		/// <summary>
		/// Maps the WAN address column, typed NVarChar(MAX) where ip_address is VarChar(MAX).
		/// Non-ASCII text therefore survives here but may not survive there.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_wan_ip_addr", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string wan_ip_addr
		{
			get
			{
				return this._wan_ip_addr;
			}
			set
			{
				if ((this._wan_ip_addr != value))
				{
					this.SendPropertyChanging();
					this._wan_ip_addr = value;
					this.SendPropertyChanged("wan_ip_addr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_wan_webs_port", DbType="Int NOT NULL")]
		public int wan_webs_port
		{
			get
			{
				return this._wan_webs_port;
			}
			set
			{
				if ((this._wan_webs_port != value))
				{
					this.SendPropertyChanging();
					this._wan_webs_port = value;
					this.SendPropertyChanged("wan_webs_port");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_wan_tcp_port", DbType="Int NOT NULL")]
		public int wan_tcp_port
		{
			get
			{
				return this._wan_tcp_port;
			}
			set
			{
				if ((this._wan_tcp_port != value))
				{
					this.SendPropertyChanging();
					this._wan_tcp_port = value;
					this.SendPropertyChanged("wan_tcp_port");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_wan_udp_port", DbType="Int NOT NULL")]
		public int wan_udp_port
		{
			get
			{
				return this._wan_udp_port;
			}
			set
			{
				if ((this._wan_udp_port != value))
				{
					this.SendPropertyChanging();
					this._wan_udp_port = value;
					this.SendPropertyChanged("wan_udp_port");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_network_id", DbType="SmallInt NOT NULL")]
		public short network_id
		{
			get
			{
				return this._network_id;
			}
			set
			{
				if ((this._network_id != value))
				{
					this.SendPropertyChanging();
					this._network_id = value;
					this.SendPropertyChanged("network_id");
				}
			}
		}
		
		/// <summary>
		/// Maps a SmallInt column named id, which is not the primary key. Rows are identified by
		/// pk.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", DbType="SmallInt NOT NULL")]
		public short id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
				}
			}
		}
		
		/// <summary>
		/// Maps a TinyInt column; its range is 0–255, fixed by the byte field.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fs", DbType="TinyInt NOT NULL")]
		public byte fs
		{
			get
			{
				return this._fs;
			}
			set
			{
				if ((this._fs != value))
				{
					this.SendPropertyChanging();
					this._fs = value;
					this.SendPropertyChanged("fs");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_len", DbType="SmallInt NOT NULL")]
		public short len
		{
			get
			{
				return this._len;
			}
			set
			{
				if ((this._len != value))
				{
					this.SendPropertyChanging();
					this._len = value;
					this.SendPropertyChanged("len");
				}
			}
		}
		
		/// <summary>
		/// Maps a NOT NULL VarChar(MAX) column held as free text. No parsing happens here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_range", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string range
		{
			get
			{
				return this._range;
			}
			set
			{
				if ((this._range != value))
				{
					this.SendPropertyChanging();
					this._range = value;
					this.SendPropertyChanged("range");
				}
			}
		}
		
		/// <summary>
		/// Maps the first of eight VarChar(6) columns handled identically. A value of, for example,
		/// seven characters passes the setter and fails only when sent to the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bgm_input_no1", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string bgm_input_no1
		{
			get
			{
				return this._bgm_input_no1;
			}
			set
			{
				if ((this._bgm_input_no1 != value))
				{
					this.SendPropertyChanging();
					this._bgm_input_no1 = value;
					this.SendPropertyChanged("bgm_input_no1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bgm_input_no2", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string bgm_input_no2
		{
			get
			{
				return this._bgm_input_no2;
			}
			set
			{
				if ((this._bgm_input_no2 != value))
				{
					this.SendPropertyChanging();
					this._bgm_input_no2 = value;
					this.SendPropertyChanged("bgm_input_no2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bgm_input_no3", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string bgm_input_no3
		{
			get
			{
				return this._bgm_input_no3;
			}
			set
			{
				if ((this._bgm_input_no3 != value))
				{
					this.SendPropertyChanging();
					this._bgm_input_no3 = value;
					this.SendPropertyChanged("bgm_input_no3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bgm_input_no4", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string bgm_input_no4
		{
			get
			{
				return this._bgm_input_no4;
			}
			set
			{
				if ((this._bgm_input_no4 != value))
				{
					this.SendPropertyChanging();
					this._bgm_input_no4 = value;
					this.SendPropertyChanged("bgm_input_no4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bgm_input_no5", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string bgm_input_no5
		{
			get
			{
				return this._bgm_input_no5;
			}
			set
			{
				if ((this._bgm_input_no5 != value))
				{
					this.SendPropertyChanging();
					this._bgm_input_no5 = value;
					this.SendPropertyChanged("bgm_input_no5");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bgm_input_no6", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string bgm_input_no6
		{
			get
			{
				return this._bgm_input_no6;
			}
			set
			{
				if ((this._bgm_input_no6 != value))
				{
					this.SendPropertyChanging();
					this._bgm_input_no6 = value;
					this.SendPropertyChanged("bgm_input_no6");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bgm_input_no7", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string bgm_input_no7
		{
			get
			{
				return this._bgm_input_no7;
			}
			set
			{
				if ((this._bgm_input_no7 != value))
				{
					this.SendPropertyChanging();
					this._bgm_input_no7 = value;
					this.SendPropertyChanged("bgm_input_no7");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bgm_input_no8", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string bgm_input_no8
		{
			get
			{
				return this._bgm_input_no8;
			}
			set
			{
				if ((this._bgm_input_no8 != value))
				{
					this.SendPropertyChanging();
					this._bgm_input_no8 = value;
					this.SendPropertyChanged("bgm_input_no8");
				}
			}
		}
		
		/// <summary>
		/// Maps a flag stored as a string; comparison is exact text equality, so "1" and "True"
		/// count as different values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_receive_multicast", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string is_receive_multicast
		{
			get
			{
				return this._is_receive_multicast;
			}
			set
			{
				if ((this._is_receive_multicast != value))
				{
					this.SendPropertyChanging();
					this._is_receive_multicast = value;
					this.SendPropertyChanged("is_receive_multicast");
				}
			}
		}
		
		/// <summary>
		/// Maps the second string-typed flag. It follows the same rules as is_receive_multicast.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_connectable", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string is_connectable
		{
			get
			{
				return this._is_connectable;
			}
			set
			{
				if ((this._is_connectable != value))
				{
					this.SendPropertyChanging();
					this._is_connectable = value;
					this.SendPropertyChanged("is_connectable");
				}
			}
		}
		
		/// <summary>
		/// Raised before a column value changes, with the shared empty-name argument.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a column value changes, naming the property that changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Fires only when a handler is attached. With no subscribers, a setter just stores the
		/// value. It is virtual so a subclass can change how notices are sent.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds a fresh argument carrying the property name on each call. One change to one
		/// property yields exactly one PropertyChanged, after the field already holds the new
		/// value.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	/// <summary>
	/// Each SystemInfo holds one row of dbo.SystemInfo, keyed by system_name alone. It uses the
	/// same compare, notify, write, notify setter pattern as Equipment.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SystemInfo")]
	public class SystemInfo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A separate static empty-name argument, shared by all SystemInfo instances.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private string _system_name;
		/// <summary>
		/// Digit counts are bytes mapped to TinyInt, so each ranges 0–255 and defaults to 0.
		/// </summary>
		private byte _sta_no_digits;
		private byte _pag_no_digits;
		private byte _ctrl_no_digits;
		/// <summary>
		/// Held as a SmallInt number rather than text, so leading zeros are not kept. A value
		/// entered as 0012 is held as 12.
		/// </summary>
		private short _co_passwd;
		private byte _response_mode;
		private short _master_clock_id;
		private short _time_signal_id;
		/// <summary>
		/// The only bool column in this file, mapped to Bit NOT NULL; it defaults to false.
		/// </summary>
		private bool _DST_enable;
		/// <summary>
		/// Start and end times are VarChar(23) strings, not DateTime. Nothing here parses them or
		/// checks that the start comes before the end.
		/// </summary>
		private string _dst_start_time;
		private string _dst_end_time;
		/// <summary>
		/// A VarChar(5) string; its content is not parsed or checked here.
		/// </summary>
		private string _clock_sync_time;
		/// <summary>
		/// Maps a fixed-length Char(40) column. SQL Server pads shorter stored values with spaces
		/// to 40 characters, so a value read back can differ by trailing spaces from what was
		/// assigned.
		/// </summary>
		private string _passwd;
		private short _sta_passwd;
		/// <summary>
		/// Fixed-length Char(2): a one-character value comes back padded with a trailing space.
		/// </summary>
		private string _language;
		private string _multicast_addr;
		private byte _siren_no;
		private short _NTP_client_id;
		private string _svr_addr;
		/// <summary>
		/// The NTP port is an NVarChar string, unlike the int port columns of Equipment. Text such
		/// as "123" is stored as text and never converted.
		/// </summary>
		private string _NTP_port;
		private string _NTP_start_time;
		
		public SystemInfo()
		{
		}
		
		/// <summary>
		/// The key of this table. Each system_name identifies at most one SystemInfo row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_system_name", DbType="VarChar(16) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string system_name
		{
			get
			{
				return this._system_name;
			}
			set
			{
				if ((this._system_name != value))
				{
					this.SendPropertyChanging();
					this._system_name = value;
					this.SendPropertyChanged("system_name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sta_no_digits", DbType="TinyInt NOT NULL")]
		public byte sta_no_digits
		{
			get
			{
				return this._sta_no_digits;
			}
			set
			{
				if ((this._sta_no_digits != value))
				{
					this.SendPropertyChanging();
					this._sta_no_digits = value;
					this.SendPropertyChanged("sta_no_digits");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_no_digits", DbType="TinyInt NOT NULL")]
		public byte pag_no_digits
		{
			get
			{
				return this._pag_no_digits;
			}
			set
			{
				if ((this._pag_no_digits != value))
				{
					this.SendPropertyChanging();
					this._pag_no_digits = value;
					this.SendPropertyChanged("pag_no_digits");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ctrl_no_digits", DbType="TinyInt NOT NULL")]
		public byte ctrl_no_digits
		{
			get
			{
				return this._ctrl_no_digits;
			}
			set
			{
				if ((this._ctrl_no_digits != value))
				{
					this.SendPropertyChanging();
					this._ctrl_no_digits = value;
					this.SendPropertyChanged("ctrl_no_digits");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_co_passwd", DbType="SmallInt NOT NULL")]
		public short co_passwd
		{
			get
			{
				return this._co_passwd;
			}
			set
			{
				if ((this._co_passwd != value))
				{
					this.SendPropertyChanging();
					this._co_passwd = value;
					this.SendPropertyChanged("co_passwd");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_response_mode", DbType="TinyInt NOT NULL")]
		public byte response_mode
		{
			get
			{
				return this._response_mode;
			}
			set
			{
				if ((this._response_mode != value))
				{
					this.SendPropertyChanging();
					this._response_mode = value;
					this.SendPropertyChanged("response_mode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_master_clock_id", DbType="SmallInt NOT NULL")]
		public short master_clock_id
		{
			get
			{
				return this._master_clock_id;
			}
			set
			{
				if ((this._master_clock_id != value))
				{
					this.SendPropertyChanging();
					this._master_clock_id = value;
					this.SendPropertyChanged("master_clock_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_time_signal_id", DbType="SmallInt NOT NULL")]
		public short time_signal_id
		{
			get
			{
				return this._time_signal_id;
			}
			set
			{
				if ((this._time_signal_id != value))
				{
					this.SendPropertyChanging();
					this._time_signal_id = value;
					this.SendPropertyChanged("time_signal_id");
				}
			}
		}
		
		/// <summary>
		/// Setting the same bool again is skipped by the != check, so no events fire.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DST_enable", DbType="Bit NOT NULL")]
		public bool DST_enable
		{
			get
			{
				return this._DST_enable;
			}
			set
			{
				if ((this._DST_enable != value))
				{
					this.SendPropertyChanging();
					this._DST_enable = value;
					this.SendPropertyChanged("DST_enable");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dst_start_time", DbType="VarChar(23) NOT NULL", CanBeNull=false)]
		public string dst_start_time
		{
			get
			{
				return this._dst_start_time;
			}
			set
			{
				if ((this._dst_start_time != value))
				{
					this.SendPropertyChanging();
					this._dst_start_time = value;
					this.SendPropertyChanged("dst_start_time");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dst_end_time", DbType="VarChar(23) NOT NULL", CanBeNull=false)]
		public string dst_end_time
		{
			get
			{
				return this._dst_end_time;
			}
			set
			{
				if ((this._dst_end_time != value))
				{
					this.SendPropertyChanging();
					this._dst_end_time = value;
					this.SendPropertyChanged("dst_end_time");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clock_sync_time", DbType="VarChar(5) NOT NULL", CanBeNull=false)]
		public string clock_sync_time
		{
			get
			{
				return this._clock_sync_time;
			}
			set
			{
				if ((this._clock_sync_time != value))
				{
					this.SendPropertyChanging();
					this._clock_sync_time = value;
					this.SendPropertyChanged("clock_sync_time");
				}
			}
		}
		
		/// <summary>
		/// The 40-character column is compared by exact string equality in the setter. A padded
		/// value read from the database and the same text without padding count as different and
		/// trigger notices.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_passwd", DbType="Char(40) NOT NULL", CanBeNull=false)]
		public string passwd
		{
			get
			{
				return this._passwd;
			}
			set
			{
				if ((this._passwd != value))
				{
					this.SendPropertyChanging();
					this._passwd = value;
					this.SendPropertyChanged("passwd");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sta_passwd", DbType="SmallInt NOT NULL")]
		public short sta_passwd
		{
			get
			{
				return this._sta_passwd;
			}
			set
			{
				if ((this._sta_passwd != value))
				{
					this.SendPropertyChanging();
					this._sta_passwd = value;
					this.SendPropertyChanged("sta_passwd");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_language", DbType="Char(2) NOT NULL", CanBeNull=false)]
		public string language
		{
			get
			{
				return this._language;
			}
			set
			{
				if ((this._language != value))
				{
					this.SendPropertyChanging();
					this._language = value;
					this.SendPropertyChanged("language");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_multicast_addr", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string multicast_addr
		{
			get
			{
				return this._multicast_addr;
			}
			set
			{
				if ((this._multicast_addr != value))
				{
					this.SendPropertyChanging();
					this._multicast_addr = value;
					this.SendPropertyChanged("multicast_addr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_siren_no", DbType="TinyInt NOT NULL")]
		public byte siren_no
		{
			get
			{
				return this._siren_no;
			}
			set
			{
				if ((this._siren_no != value))
				{
					this.SendPropertyChanging();
					this._siren_no = value;
					this.SendPropertyChanged("siren_no");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NTP_client_id", DbType="SmallInt NOT NULL")]
		public short NTP_client_id
		{
			get
			{
				return this._NTP_client_id;
			}
			set
			{
				if ((this._NTP_client_id != value))
				{
					this.SendPropertyChanging();
					this._NTP_client_id = value;
					this.SendPropertyChanged("NTP_client_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_svr_addr", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string svr_addr
		{
			get
			{
				return this._svr_addr;
			}
			set
			{
				if ((this._svr_addr != value))
				{
					this.SendPropertyChanging();
					this._svr_addr = value;
					this.SendPropertyChanged("svr_addr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NTP_port", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string NTP_port
		{
			get
			{
				return this._NTP_port;
			}
			set
			{
				if ((this._NTP_port != value))
				{
					this.SendPropertyChanging();
					this._NTP_port = value;
					this.SendPropertyChanged("NTP_port");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NTP_start_time", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string NTP_start_time
		{
			get
			{
				return this._NTP_start_time;
			}
			set
			{
				if ((this._NTP_start_time != value))
				{
					this.SendPropertyChanging();
					this._NTP_start_time = value;
					this.SendPropertyChanged("NTP_start_time");
				}
			}
		}
		
		/// <summary>
		/// Raised before a column value changes, with the class's shared empty-name argument.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a column value changes, with the changed property's name.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Fires only when a handler is attached, reusing the static argument, so nothing is
		/// allocated.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Fires only when a handler is attached, allocating a new argument that names the changed
		/// property.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
