/*
 * Maps each row of the dbo.Station table to an object for LINQ to SQL, with one private field and
 * one public property per column. The ColumnAttribute on each property ties it to its column, its
 * SQL type and whether it may be null, and its Storage names the field that LINQ to SQL fills
 * directly when it reads a row. Every setter takes the same path: compare the new value with the
 * stored one, raise PropertyChanging, store the value, then raise PropertyChanged with the
 * property's name. When the value is unchanged, the setter does nothing. The two protected Send
 * methods are the only places in this class that raise the events, so a DataContext or a data
 * binding that subscribes to them sees each real edit, announced before the change and again after
 * it.
 */
namespace ExportPI8
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// No ColumnAttribute here sets UpdateCheck or IsVersion, so LINQ to SQL's default applies.
	/// When a changed Station is submitted, the generated UPDATE compares the original value of
	/// every column in its WHERE clause. If any of those columns changed in the database since the
	/// row was loaded, no row matches and the submit fails with a ChangeConflictException.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Station")]
	public class Station : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single static instance is passed with every PropertyChanging event raised by any
		/// Station, so no argument object is allocated for each edit. Its property name is empty,
		/// so a PropertyChanging listener learns only that some column of the sender is about to
		/// change, not which one. Nothing in this class reassigns it.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// These are the backing fields. LINQ to SQL writes them through the Storage names when it
		/// builds an object from a row, so loading a row never runs the setters and raises no
		/// events. Each C# type follows its column type: VarChar becomes string, SmallInt becomes
		/// short, TinyInt becomes byte, Int becomes int and Bit becomes bool.
		/// </summary>
		private string _system_name;
		
		private string _pk;
		
		private short _id;
		
		private byte _line_no;
		
		private string _sta_type;
		
		private int _sta_no;
		
		private string _sta_name;
		
		private byte _block_gr_no;
		
		private bool _is_enable_pag;
		
		private bool _is_enable_emerg_pag;
		
		private bool _is_enable_ctrl;
		
		private bool _is_enable_monitor;
		
		private bool _door_sta_timer;
		
		private bool _is_enable_emerg_call;
		
		private bool _is_trigger_setting;
		
		private bool _receipt_mode;
		
		private bool _auto_callsig;
		
		private bool _manual_callsig;
		
		private byte _priority_call_level;
		
		private string _rec_id;
		
		private string _door_remote;
		
		private string _calling_no;
		
		private string _called_no1;
		
		private string _called_no2;
		
		private string _called_no3;
		
		private string _called_no4;
		
		private string _called_no5;
		
		private string _called_no6;
		
		private string _called_no7;
		
		private string _called_no8;
		
		private string _gr_member1;
		
		private string _gr_member2;
		
		private string _gr_member3;
		
		private string _gr_member4;
		
		private string _gr_member5;
		
		private string _gr_member6;
		
		private string _gr_member7;
		
		private string _gr_member8;
		
		private string _gr_member9;
		
		private string _gr_member10;
		
		private string _gr_member11;
		
		private string _gr_member12;
		
		private string _gr_member13;
		
		private string _gr_member14;
		
		private string _gr_member15;
		
		private byte _mic_level;
		
		private byte _sp_level;
		
		private byte _sig_level;
		
		private bool _priority_sta;
		
		private bool _priority_lim;
		
		private byte _mon_time;
		
		private string _mon_alert;
		
		private string _onetouch7;
		
		private string _onetouch8;
		
		private string _onetouch9;
		
		private string _onetouch0;
		
		private string _onetouch_oh;
		
		private byte _bgm_mode;
		
		private byte _remote;
		
		private bool _is_enable_msg_pag;
		
		private string _start_mode;
		
		private byte _repeat_param;
		
		private short _msg_pag_id;
		
		private string _interlock_mode;
		
		private string _interlock_contact;
		
		private byte _rec_mode;
		
		/// <summary>
		/// The constructor sets nothing. A new Station therefore holds null in every string field
		/// and zero or false in every other field. Every string column except sta_type is NOT NULL,
		/// so each of those needs a value before the object is inserted as a row.
		/// </summary>
		public Station()
		{
		}
		
		/// <summary>
		/// CanBeNull=false tells LINQ to SQL that this member maps to a non-null column. The 16 in
		/// VarChar(16) is the column's width, and the setter does not check it: a longer string is
		/// stored in the field as given, and the length only meets the database when the row is
		/// written.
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
				// For strings, != compares contents through string's overloaded operator, not
				// references. Assigning an equal string that was built elsewhere raises no events
				// and leaves change tracking untouched. Null and the empty string count as
				// different, so switching between them raises both events.
				if ((this._system_name != value))
				{
					// Changing is raised before the field is overwritten, so a listener can still
					// read the old value at that moment. LINQ to SQL's change tracker subscribes
					// to this event on attached objects and uses it to keep a copy of the original
					// values for the later UPDATE. If this line came after the assignment,
					// listeners would see only the new value.
					this.SendPropertyChanging();
					this._system_name = value;
					// The string passed here must match the property name exactly, because binding
					// and tracking code looks properties up by this name. Renaming a property
					// without changing this literal would make PropertyChanged report a name that
					// no longer exists.
					this.SendPropertyChanged("system_name");
				}
			}
		}
		
		/// <summary>
		/// pk is the primary key. LINQ to SQL's identity cache keys tracked objects on this value,
		/// so within one DataContext two queries that return the same pk give back the same Station
		/// object. The generated UPDATE and DELETE statements also locate the row by it. This
		/// setter does not block a change to pk on a tracked object, but LINQ to SQL rejects a
		/// change to an identity member when changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pk", DbType="VarChar(32) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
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
		/// id is a separate SmallInt column and not the key. It holds values from -32768 through
		/// 32767, and this class does nothing to keep two stations from sharing an id.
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
		/// In SQL Server, TinyInt is unsigned and runs from 0 to 255, exactly the range of C#'s
		/// byte. Every byte value fits the column and every stored value fits the field, and the
		/// same holds for each byte property below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_line_no", DbType="TinyInt NOT NULL")]
		public byte line_no
		{
			get
			{
				return this._line_no;
			}
			set
			{
				if ((this._line_no != value))
				{
					this.SendPropertyChanging();
					this._line_no = value;
					this.SendPropertyChanged("line_no");
				}
			}
		}
		
		/// <summary>
		/// sta_type is the only column whose DbType lacks NOT NULL and whose attribute omits
		/// CanBeNull=false. Null is therefore a legal value here and round-trips as SQL NULL. Code
		/// that reads it must allow for null, whereas every other string property is expected to
		/// hold text once the object has been loaded from a row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sta_type", DbType="VarChar(16)")]
		public string sta_type
		{
			get
			{
				return this._sta_type;
			}
			set
			{
				if ((this._sta_type != value))
				{
					this.SendPropertyChanging();
					this._sta_type = value;
					this.SendPropertyChanged("sta_type");
				}
			}
		}
		
		/// <summary>
		/// sta_no is a full Int, unlike the TinyInt and SmallInt columns around it, so it can take
		/// any int value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sta_no", DbType="Int NOT NULL")]
		public int sta_no
		{
			get
			{
				return this._sta_no;
			}
			set
			{
				if ((this._sta_no != value))
				{
					this.SendPropertyChanging();
					this._sta_no = value;
					this.SendPropertyChanged("sta_no");
				}
			}
		}
		
		/// <summary>
		/// sta_name allows at most eight characters, half the width of system_name. As with the
		/// other strings, the setter does not check this limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sta_name", DbType="VarChar(8) NOT NULL", CanBeNull=false)]
		public string sta_name
		{
			get
			{
				return this._sta_name;
			}
			set
			{
				if ((this._sta_name != value))
				{
					this.SendPropertyChanging();
					this._sta_name = value;
					this.SendPropertyChanged("sta_name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_block_gr_no", DbType="TinyInt NOT NULL")]
		public byte block_gr_no
		{
			get
			{
				return this._block_gr_no;
			}
			set
			{
				if ((this._block_gr_no != value))
				{
					this.SendPropertyChanging();
					this._block_gr_no = value;
					this.SendPropertyChanged("block_gr_no");
				}
			}
		}
		
		/// <summary>
		/// Each Bit column maps to bool, with false stored as 0 and true as 1. Because these
		/// columns are NOT NULL, none of them can express "unset". A new Station starts with all of
		/// them false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_enable_pag", DbType="Bit NOT NULL")]
		public bool is_enable_pag
		{
			get
			{
				return this._is_enable_pag;
			}
			set
			{
				if ((this._is_enable_pag != value))
				{
					this.SendPropertyChanging();
					this._is_enable_pag = value;
					this.SendPropertyChanged("is_enable_pag");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_enable_emerg_pag", DbType="Bit NOT NULL")]
		public bool is_enable_emerg_pag
		{
			get
			{
				return this._is_enable_emerg_pag;
			}
			set
			{
				if ((this._is_enable_emerg_pag != value))
				{
					this.SendPropertyChanging();
					this._is_enable_emerg_pag = value;
					this.SendPropertyChanged("is_enable_emerg_pag");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_enable_ctrl", DbType="Bit NOT NULL")]
		public bool is_enable_ctrl
		{
			get
			{
				return this._is_enable_ctrl;
			}
			set
			{
				if ((this._is_enable_ctrl != value))
				{
					this.SendPropertyChanging();
					this._is_enable_ctrl = value;
					this.SendPropertyChanged("is_enable_ctrl");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_enable_monitor", DbType="Bit NOT NULL")]
		public bool is_enable_monitor
		{
			get
			{
				return this._is_enable_monitor;
			}
			set
			{
				if ((this._is_enable_monitor != value))
				{
					this.SendPropertyChanging();
					this._is_enable_monitor = value;
					this.SendPropertyChanged("is_enable_monitor");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_door_sta_timer", DbType="Bit NOT NULL")]
		public bool door_sta_timer
		{
			get
			{
				return this._door_sta_timer;
			}
			set
			{
				if ((this._door_sta_timer != value))
				{
					this.SendPropertyChanging();
					this._door_sta_timer = value;
					this.SendPropertyChanged("door_sta_timer");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_enable_emerg_call", DbType="Bit NOT NULL")]
		public bool is_enable_emerg_call
		{
			get
			{
				return this._is_enable_emerg_call;
			}
			set
			{
				if ((this._is_enable_emerg_call != value))
				{
					this.SendPropertyChanging();
					this._is_enable_emerg_call = value;
					this.SendPropertyChanged("is_enable_emerg_call");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_trigger_setting", DbType="Bit NOT NULL")]
		public bool is_trigger_setting
		{
			get
			{
				return this._is_trigger_setting;
			}
			set
			{
				if ((this._is_trigger_setting != value))
				{
					this.SendPropertyChanging();
					this._is_trigger_setting = value;
					this.SendPropertyChanged("is_trigger_setting");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_receipt_mode", DbType="Bit NOT NULL")]
		public bool receipt_mode
		{
			get
			{
				return this._receipt_mode;
			}
			set
			{
				if ((this._receipt_mode != value))
				{
					this.SendPropertyChanging();
					this._receipt_mode = value;
					this.SendPropertyChanged("receipt_mode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_auto_callsig", DbType="Bit NOT NULL")]
		public bool auto_callsig
		{
			get
			{
				return this._auto_callsig;
			}
			set
			{
				if ((this._auto_callsig != value))
				{
					this.SendPropertyChanging();
					this._auto_callsig = value;
					this.SendPropertyChanged("auto_callsig");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_manual_callsig", DbType="Bit NOT NULL")]
		public bool manual_callsig
		{
			get
			{
				return this._manual_callsig;
			}
			set
			{
				if ((this._manual_callsig != value))
				{
					this.SendPropertyChanging();
					this._manual_callsig = value;
					this.SendPropertyChanged("manual_callsig");
				}
			}
		}
		
		/// <summary>
		/// The setter accepts any byte from 0 to 255. Any narrower set of levels that other code
		/// treats as meaningful is not checked here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_priority_call_level", DbType="TinyInt NOT NULL")]
		public byte priority_call_level
		{
			get
			{
				return this._priority_call_level;
			}
			set
			{
				if ((this._priority_call_level != value))
				{
					this.SendPropertyChanging();
					this._priority_call_level = value;
					this.SendPropertyChanged("priority_call_level");
				}
			}
		}
		
		/// <summary>
		/// rec_id begins a run of VarChar(6) NOT NULL columns: door_remote, calling_no, called_no1
		/// to called_no8 and gr_member1 to gr_member15. interlock_contact, further down, has the
		/// same type. A value longer than six characters passes every one of these setters and is
		/// left to the database when the row is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rec_id", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string rec_id
		{
			get
			{
				return this._rec_id;
			}
			set
			{
				if ((this._rec_id != value))
				{
					this.SendPropertyChanging();
					this._rec_id = value;
					this.SendPropertyChanged("rec_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_door_remote", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string door_remote
		{
			get
			{
				return this._door_remote;
			}
			set
			{
				if ((this._door_remote != value))
				{
					this.SendPropertyChanging();
					this._door_remote = value;
					this.SendPropertyChanged("door_remote");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_calling_no", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string calling_no
		{
			get
			{
				return this._calling_no;
			}
			set
			{
				if ((this._calling_no != value))
				{
					this.SendPropertyChanging();
					this._calling_no = value;
					this.SendPropertyChanged("calling_no");
				}
			}
		}
		
		/// <summary>
		/// called_no1 to called_no8 are eight separate columns, not a collection. Code that walks
		/// them must read each property by name, and each raises PropertyChanged under its own
		/// name. Because each is NOT NULL, an unused slot still has to hold a string, not null,
		/// before an insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_called_no1", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string called_no1
		{
			get
			{
				return this._called_no1;
			}
			set
			{
				if ((this._called_no1 != value))
				{
					this.SendPropertyChanging();
					this._called_no1 = value;
					this.SendPropertyChanged("called_no1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_called_no2", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string called_no2
		{
			get
			{
				return this._called_no2;
			}
			set
			{
				if ((this._called_no2 != value))
				{
					this.SendPropertyChanging();
					this._called_no2 = value;
					this.SendPropertyChanged("called_no2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_called_no3", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string called_no3
		{
			get
			{
				return this._called_no3;
			}
			set
			{
				if ((this._called_no3 != value))
				{
					this.SendPropertyChanging();
					this._called_no3 = value;
					this.SendPropertyChanged("called_no3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_called_no4", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string called_no4
		{
			get
			{
				return this._called_no4;
			}
			set
			{
				if ((this._called_no4 != value))
				{
					this.SendPropertyChanging();
					this._called_no4 = value;
					this.SendPropertyChanged("called_no4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_called_no5", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string called_no5
		{
			get
			{
				return this._called_no5;
			}
			set
			{
				if ((this._called_no5 != value))
				{
					this.SendPropertyChanging();
					this._called_no5 = value;
					this.SendPropertyChanged("called_no5");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_called_no6", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string called_no6
		{
			get
			{
				return this._called_no6;
			}
			set
			{
				if ((this._called_no6 != value))
				{
					this.SendPropertyChanging();
					this._called_no6 = value;
					this.SendPropertyChanged("called_no6");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_called_no7", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string called_no7
		{
			get
			{
				return this._called_no7;
			}
			set
			{
				if ((this._called_no7 != value))
				{
					this.SendPropertyChanging();
					this._called_no7 = value;
					this.SendPropertyChanged("called_no7");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_called_no8", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string called_no8
		{
			get
			{
				return this._called_no8;
			}
			set
			{
				if ((this._called_no8 != value))
				{
					this.SendPropertyChanging();
					this._called_no8 = value;
					this.SendPropertyChanged("called_no8");
				}
			}
		}
		
		/// <summary>
		/// gr_member1 to gr_member15 follow the same layout as the called_no columns: fifteen
		/// independent NOT NULL VarChar(6) properties, each with its own change notification.
		/// Setting several of them raises one pair of events per property that actually changes.
		/// For example, assigning new values to three members raises three Changing and three
		/// Changed events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gr_member1", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string gr_member1
		{
			get
			{
				return this._gr_member1;
			}
			set
			{
				if ((this._gr_member1 != value))
				{
					this.SendPropertyChanging();
					this._gr_member1 = value;
					this.SendPropertyChanged("gr_member1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gr_member2", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string gr_member2
		{
			get
			{
				return this._gr_member2;
			}
			set
			{
				if ((this._gr_member2 != value))
				{
					this.SendPropertyChanging();
					this._gr_member2 = value;
					this.SendPropertyChanged("gr_member2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gr_member3", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string gr_member3
		{
			get
			{
				return this._gr_member3;
			}
			set
			{
				if ((this._gr_member3 != value))
				{
					this.SendPropertyChanging();
					this._gr_member3 = value;
					this.SendPropertyChanged("gr_member3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gr_member4", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string gr_member4
		{
			get
			{
				return this._gr_member4;
			}
			set
			{
				if ((this._gr_member4 != value))
				{
					this.SendPropertyChanging();
					this._gr_member4 = value;
					this.SendPropertyChanged("gr_member4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gr_member5", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string gr_member5
		{
			get
			{
				return this._gr_member5;
			}
			set
			{
				if ((this._gr_member5 != value))
				{
					this.SendPropertyChanging();
					this._gr_member5 = value;
					this.SendPropertyChanged("gr_member5");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gr_member6", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string gr_member6
		{
			get
			{
				return this._gr_member6;
			}
			set
			{
				if ((this._gr_member6 != value))
				{
					this.SendPropertyChanging();
					this._gr_member6 = value;
					this.SendPropertyChanged("gr_member6");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gr_member7", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string gr_member7
		{
			get
			{
				return this._gr_member7;
			}
			set
			{
				if ((this._gr_member7 != value))
				{
					this.SendPropertyChanging();
					this._gr_member7 = value;
					this.SendPropertyChanged("gr_member7");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gr_member8", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string gr_member8
		{
			get
			{
				return this._gr_member8;
			}
			set
			{
				if ((this._gr_member8 != value))
				{
					this.SendPropertyChanging();
					this._gr_member8 = value;
					this.SendPropertyChanged("gr_member8");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gr_member9", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string gr_member9
		{
			get
			{
				return this._gr_member9;
			}
			set
			{
				if ((this._gr_member9 != value))
				{
					this.SendPropertyChanging();
					this._gr_member9 = value;
					this.SendPropertyChanged("gr_member9");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gr_member10", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string gr_member10
		{
			get
			{
				return this._gr_member10;
			}
			set
			{
				if ((this._gr_member10 != value))
				{
					this.SendPropertyChanging();
					this._gr_member10 = value;
					this.SendPropertyChanged("gr_member10");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gr_member11", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string gr_member11
		{
			get
			{
				return this._gr_member11;
			}
			set
			{
				if ((this._gr_member11 != value))
				{
					this.SendPropertyChanging();
					this._gr_member11 = value;
					this.SendPropertyChanged("gr_member11");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gr_member12", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string gr_member12
		{
			get
			{
				return this._gr_member12;
			}
			set
			{
				if ((this._gr_member12 != value))
				{
					this.SendPropertyChanging();
					this._gr_member12 = value;
					this.SendPropertyChanged("gr_member12");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gr_member13", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string gr_member13
		{
			get
			{
				return this._gr_member13;
			}
			set
			{
				if ((this._gr_member13 != value))
				{
					this.SendPropertyChanging();
					this._gr_member13 = value;
					this.SendPropertyChanged("gr_member13");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gr_member14", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string gr_member14
		{
			get
			{
				return this._gr_member14;
			}
			set
			{
				if ((this._gr_member14 != value))
				{
					this.SendPropertyChanging();
					this._gr_member14 = value;
					this.SendPropertyChanged("gr_member14");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gr_member15", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string gr_member15
		{
			get
			{
				return this._gr_member15;
			}
			set
			{
				if ((this._gr_member15 != value))
				{
					this.SendPropertyChanging();
					this._gr_member15 = value;
					this.SendPropertyChanged("gr_member15");
				}
			}
		}
		
		/// <summary>
		/// mic_level, sp_level and sig_level are each a single TinyInt, from 0 to 255. None of
		/// these setters clamps or relates one level to another.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mic_level", DbType="TinyInt NOT NULL")]
		public byte mic_level
		{
			get
			{
				return this._mic_level;
			}
			set
			{
				if ((this._mic_level != value))
				{
					this.SendPropertyChanging();
					this._mic_level = value;
					this.SendPropertyChanged("mic_level");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sp_level", DbType="TinyInt NOT NULL")]
		public byte sp_level
		{
			get
			{
				return this._sp_level;
			}
			set
			{
				if ((this._sp_level != value))
				{
					this.SendPropertyChanging();
					this._sp_level = value;
					this.SendPropertyChanged("sp_level");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sig_level", DbType="TinyInt NOT NULL")]
		public byte sig_level
		{
			get
			{
				return this._sig_level;
			}
			set
			{
				if ((this._sig_level != value))
				{
					this.SendPropertyChanging();
					this._sig_level = value;
					this.SendPropertyChanged("sig_level");
				}
			}
		}
		
		/// <summary>
		/// priority_sta and priority_lim are independent Bit columns. Nothing in this class ties
		/// either one to the other or to priority_call_level.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_priority_sta", DbType="Bit NOT NULL")]
		public bool priority_sta
		{
			get
			{
				return this._priority_sta;
			}
			set
			{
				if ((this._priority_sta != value))
				{
					this.SendPropertyChanging();
					this._priority_sta = value;
					this.SendPropertyChanged("priority_sta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_priority_lim", DbType="Bit NOT NULL")]
		public bool priority_lim
		{
			get
			{
				return this._priority_lim;
			}
			set
			{
				if ((this._priority_lim != value))
				{
					this.SendPropertyChanging();
					this._priority_lim = value;
					this.SendPropertyChanged("priority_lim");
				}
			}
		}
		
		/// <summary>
		/// mon_time is held in one byte, so it cannot exceed 255 in whatever unit the rest of the
		/// program reads it as.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mon_time", DbType="TinyInt NOT NULL")]
		public byte mon_time
		{
			get
			{
				return this._mon_time;
			}
			set
			{
				if ((this._mon_time != value))
				{
					this.SendPropertyChanging();
					this._mon_time = value;
					this.SendPropertyChanged("mon_time");
				}
			}
		}
		
		/// <summary>
		/// mon_alert is VarChar(8) NOT NULL, the same width as sta_name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mon_alert", DbType="VarChar(8) NOT NULL", CanBeNull=false)]
		public string mon_alert
		{
			get
			{
				return this._mon_alert;
			}
			set
			{
				if ((this._mon_alert != value))
				{
					this.SendPropertyChanging();
					this._mon_alert = value;
					this.SendPropertyChanged("mon_alert");
				}
			}
		}
		
		/// <summary>
		/// The onetouch columns are VarChar(MAX), so at this layer their length is bounded only by
		/// SQL Server's varchar(max) limit rather than by a fixed width. Like the narrow strings,
		/// they are NOT NULL and start out null on a new object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_onetouch7", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string onetouch7
		{
			get
			{
				return this._onetouch7;
			}
			set
			{
				if ((this._onetouch7 != value))
				{
					this.SendPropertyChanging();
					this._onetouch7 = value;
					this.SendPropertyChanged("onetouch7");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_onetouch8", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string onetouch8
		{
			get
			{
				return this._onetouch8;
			}
			set
			{
				if ((this._onetouch8 != value))
				{
					this.SendPropertyChanging();
					this._onetouch8 = value;
					this.SendPropertyChanged("onetouch8");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_onetouch9", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string onetouch9
		{
			get
			{
				return this._onetouch9;
			}
			set
			{
				if ((this._onetouch9 != value))
				{
					this.SendPropertyChanging();
					this._onetouch9 = value;
					this.SendPropertyChanged("onetouch9");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_onetouch0", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string onetouch0
		{
			get
			{
				return this._onetouch0;
			}
			set
			{
				if ((this._onetouch0 != value))
				{
					this.SendPropertyChanging();
					this._onetouch0 = value;
					this.SendPropertyChanged("onetouch0");
				}
			}
		}
		
		/// <summary>
		/// The onetouch set in this class runs 7, 8, 9, 0 and then onetouch_oh. The class has no
		/// onetouch1 to onetouch6 properties.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_onetouch_oh", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string onetouch_oh
		{
			get
			{
				return this._onetouch_oh;
			}
			set
			{
				if ((this._onetouch_oh != value))
				{
					this.SendPropertyChanging();
					this._onetouch_oh = value;
					this.SendPropertyChanged("onetouch_oh");
				}
			}
		}
		
		/// <summary>
		/// bgm_mode and remote are single TinyInt values, from 0 to 255, stored exactly as
		/// assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bgm_mode", DbType="TinyInt NOT NULL")]
		public byte bgm_mode
		{
			get
			{
				return this._bgm_mode;
			}
			set
			{
				if ((this._bgm_mode != value))
				{
					this.SendPropertyChanging();
					this._bgm_mode = value;
					this.SendPropertyChanged("bgm_mode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_remote", DbType="TinyInt NOT NULL")]
		public byte remote
		{
			get
			{
				return this._remote;
			}
			set
			{
				if ((this._remote != value))
				{
					this.SendPropertyChanging();
					this._remote = value;
					this.SendPropertyChanged("remote");
				}
			}
		}
		
		/// <summary>
		/// Nothing here links is_enable_msg_pag to msg_pag_id. Either one can be changed without
		/// the other, and each raises its own events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_enable_msg_pag", DbType="Bit NOT NULL")]
		public bool is_enable_msg_pag
		{
			get
			{
				return this._is_enable_msg_pag;
			}
			set
			{
				if ((this._is_enable_msg_pag != value))
				{
					this.SendPropertyChanging();
					this._is_enable_msg_pag = value;
					this.SendPropertyChanged("is_enable_msg_pag");
				}
			}
		}
		
		/// <summary>
		/// start_mode is free text in a VarChar(MAX) column, not a numeric code like bgm_mode or
		/// rec_mode, so any string the caller assigns is stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_start_mode", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string start_mode
		{
			get
			{
				return this._start_mode;
			}
			set
			{
				if ((this._start_mode != value))
				{
					this.SendPropertyChanging();
					this._start_mode = value;
					this.SendPropertyChanged("start_mode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_repeat_param", DbType="TinyInt NOT NULL")]
		public byte repeat_param
		{
			get
			{
				return this._repeat_param;
			}
			set
			{
				if ((this._repeat_param != value))
				{
					this.SendPropertyChanging();
					this._repeat_param = value;
					this.SendPropertyChanged("repeat_param");
				}
			}
		}
		
		/// <summary>
		/// msg_pag_id is a SmallInt, from -32768 to 32767. Like id, it is not a key, and this class
		/// does not check it against any other table.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_msg_pag_id", DbType="SmallInt NOT NULL")]
		public short msg_pag_id
		{
			get
			{
				return this._msg_pag_id;
			}
			set
			{
				if ((this._msg_pag_id != value))
				{
					this.SendPropertyChanging();
					this._msg_pag_id = value;
					this.SendPropertyChanged("msg_pag_id");
				}
			}
		}
		
		/// <summary>
		/// interlock_mode is VarChar(MAX), while interlock_contact just below it is limited to six
		/// characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_interlock_mode", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string interlock_mode
		{
			get
			{
				return this._interlock_mode;
			}
			set
			{
				if ((this._interlock_mode != value))
				{
					this.SendPropertyChanging();
					this._interlock_mode = value;
					this.SendPropertyChanged("interlock_mode");
				}
			}
		}
		
		/// <summary>
		/// interlock_contact closes the group of VarChar(6) NOT NULL columns that starts at rec_id.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_interlock_contact", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string interlock_contact
		{
			get
			{
				return this._interlock_contact;
			}
			set
			{
				if ((this._interlock_contact != value))
				{
					this.SendPropertyChanging();
					this._interlock_contact = value;
					this.SendPropertyChanged("interlock_contact");
				}
			}
		}
		
		/// <summary>
		/// rec_mode is a byte column and rec_id a six-character string. They are independent
		/// properties with separate change events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rec_mode", DbType="TinyInt NOT NULL")]
		public byte rec_mode
		{
			get
			{
				return this._rec_mode;
			}
			set
			{
				if ((this._rec_mode != value))
				{
					this.SendPropertyChanging();
					this._rec_mode = value;
					this.SendPropertyChanged("rec_mode");
				}
			}
		}
		
		/// <summary>
		/// Handlers of PropertyChanging always receive the shared args with an empty name. To tell
		/// which column is changing, they must compare values afterward or also listen to
		/// PropertyChanged.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Handlers of PropertyChanged receive the exact property name passed by each setter, for
		/// example "called_no3".
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Because this method is protected virtual, a subclass can override it to see every edit
		/// before it is stored. An override that does not call the base method stops the event and,
		/// with it, the change tracker's record of original values for this object.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// An event with no subscribers is null. A Station created with new and never attached
			// or bound has no handlers, so its setters just store values.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// This method receives the name from each setter. Called on its own with an arbitrary
		/// string, it would announce a change under that name without storing anything.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new args object is built for each change because each call carries a different
				// name. The Station itself is passed as the sender, so one handler can serve many
				// stations.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
