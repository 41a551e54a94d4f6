/*
 * Maps three SQL Server tables, dbo.Func, dbo.Contact and dbo.CO, onto LINQ to SQL entity classes,
 * so rows can be read and written as objects through a DataContext. Each class holds one private
 * field per column, named in that column's Storage setting, and one public property. The
 * property's setter raises PropertyChanging, stores the value and then raises PropertyChanged, but
 * only when the new value differs from the old one. LINQ to SQL fills the fields directly when it
 * loads rows, and it can use the events to learn which objects were edited before SubmitChanges.
 * The three classes share no state; each keeps its own events and its own static empty-name
 * argument.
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
	/// One instance stands for one dbo.Func row. Only pk is marked IsPrimaryKey, so LINQ to SQL
	/// identifies the row by pk alone. It uses pk for its identity cache and in the WHERE clause of
	/// updates and deletes; id is an ordinary column.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Func")]
	public class Func : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single static instance is shared by every Func object and passed on every
		/// PropertyChanging raise. Its empty name tells listeners that no particular property is
		/// given. Reusing it means a change allocates nothing for this event.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// This is the backing field named by Storage="_system_name". Because Storage is set, LINQ
		/// to SQL reads and writes this field directly, so loading a row from the database raises
		/// no change events.
		/// </summary>
		private string _system_name;
		
		/// <summary>
		/// Holds the key value. It starts null in a new object and must be assigned before the
		/// object can be inserted, because the column is NOT NULL.
		/// </summary>
		private string _pk;
		
		/// <summary>
		/// A C# short matches the SmallInt column, so values run from -32768 to 32767 on both
		/// sides.
		/// </summary>
		private short _id;
		
		private bool _is_abs_xfer;
		
		private bool _is_time_xfer;
		
		/// <summary>
		/// This field and _abs_xfer_end_time map to VarChar(5) columns. A stored value may hold at
		/// most five characters; the setter itself does not check the length.
		/// </summary>
		private string _abs_xfer_start_time;
		
		private string _abs_xfer_end_time;
		
		private bool _is_busy_xfer;
		
		private bool _is_no_ans_xfer;
		
		private short _no_ans_time;
		
		private short _alert_time;
		
		private short _cnv_time;
		
		private string _pag_answer_mode;
		
		private string _pag_priority_mode;
		
		private bool _is_pag_signal;
		
		private short _pag_time;
		
		/// <summary>
		/// A byte matches TinyInt, which SQL Server keeps unsigned, so the range is 0 to 255 on
		/// both sides. An int must be cast to assign it here.
		/// </summary>
		private byte _oneshot_time;
		
		private string _calling_party_indication_mode;
		
		private string _ds_out_mode;
		
		private bool _is_enable_time_trigger;
		
		private string _trigger_start_time;
		
		private string _trigger_end_time;
		
		private short _trigger_mon_time;
		
		private byte _pag_delay;
		
		private bool _is_enable_input_pag_priority;
		
		/// <summary>
		/// The constructor leaves fields at their defaults: strings null, numbers 0 and bools
		/// false. Every string property must be set before an insert, since all these string
		/// columns are NOT NULL.
		/// </summary>
		public Func()
		{
		}

		/// <summary>
		/// CanBeNull=false together with NOT NULL tells LINQ to SQL that this column never holds
		/// null. The length of 16 is the column limit, not something the property enforces.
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
				// The setter goes on only when the value really changes. Assigning the value the
				// field already holds raises no events, so the object is not marked as modified.
				if ((this._system_name != value))
				{
					// PropertyChanging is raised before the field is written. A listener therefore
					// still sees the old value and can record it as the original.
					this.SendPropertyChanging();
					this._system_name = value;
					// The name passed here must be the exact property name. Listeners that look
					// the property up by this string would otherwise miss the change.
					this.SendPropertyChanged("system_name");
				}
			}
		}
		
		/// <summary>
		/// The primary key, up to 24 characters. The key of an object a DataContext already tracks
		/// is treated as its identity, so it is normally set only before the object is attached or
		/// inserted.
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
				// For strings, != compares text, not references. For example, assigning a new
				// string with the same characters as the stored key counts as no change.
				if ((this._pk != value))
				{
					this.SendPropertyChanging();
					this._pk = value;
					this.SendPropertyChanged("pk");
				}
			}
		}
		
		/// <summary>
		/// id is a plain SmallInt column here, not the key. Two Func rows with the same id but
		/// different pk values are distinct objects to LINQ to SQL.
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
		/// Bools map to Bit NOT NULL, so only true or false is ever stored. A new object holds
		/// false until it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_abs_xfer", DbType="Bit NOT NULL")]
		public bool is_abs_xfer
		{
			get
			{
				return this._is_abs_xfer;
			}
			set
			{
				if ((this._is_abs_xfer != value))
				{
					this.SendPropertyChanging();
					this._is_abs_xfer = value;
					this.SendPropertyChanged("is_abs_xfer");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_time_xfer", DbType="Bit NOT NULL")]
		public bool is_time_xfer
		{
			get
			{
				return this._is_time_xfer;
			}
			set
			{
				if ((this._is_time_xfer != value))
				{
					this.SendPropertyChanging();
					this._is_time_xfer = value;
					this.SendPropertyChanged("is_time_xfer");
				}
			}
		}
		
		/// <summary>
		/// Limited to five characters by the column type. It is kept as text, so no time parsing or
		/// range check happens in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_abs_xfer_start_time", DbType="VarChar(5) NOT NULL", CanBeNull=false)]
		public string abs_xfer_start_time
		{
			get
			{
				return this._abs_xfer_start_time;
			}
			set
			{
				if ((this._abs_xfer_start_time != value))
				{
					this.SendPropertyChanging();
					this._abs_xfer_start_time = value;
					this.SendPropertyChanged("abs_xfer_start_time");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_abs_xfer_end_time", DbType="VarChar(5) NOT NULL", CanBeNull=false)]
		public string abs_xfer_end_time
		{
			get
			{
				return this._abs_xfer_end_time;
			}
			set
			{
				if ((this._abs_xfer_end_time != value))
				{
					this.SendPropertyChanging();
					this._abs_xfer_end_time = value;
					this.SendPropertyChanged("abs_xfer_end_time");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_busy_xfer", DbType="Bit NOT NULL")]
		public bool is_busy_xfer
		{
			get
			{
				return this._is_busy_xfer;
			}
			set
			{
				if ((this._is_busy_xfer != value))
				{
					this.SendPropertyChanging();
					this._is_busy_xfer = value;
					this.SendPropertyChanged("is_busy_xfer");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_no_ans_xfer", DbType="Bit NOT NULL")]
		public bool is_no_ans_xfer
		{
			get
			{
				return this._is_no_ans_xfer;
			}
			set
			{
				if ((this._is_no_ans_xfer != value))
				{
					this.SendPropertyChanging();
					this._is_no_ans_xfer = value;
					this.SendPropertyChanged("is_no_ans_xfer");
				}
			}
		}
		
		/// <summary>
		/// Stored as SmallInt. Any short is accepted by the setter; the meaning of the number is
		/// not checked here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_no_ans_time", DbType="SmallInt NOT NULL")]
		public short no_ans_time
		{
			get
			{
				return this._no_ans_time;
			}
			set
			{
				if ((this._no_ans_time != value))
				{
					this.SendPropertyChanging();
					this._no_ans_time = value;
					this.SendPropertyChanged("no_ans_time");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_alert_time", DbType="SmallInt NOT NULL")]
		public short alert_time
		{
			get
			{
				return this._alert_time;
			}
			set
			{
				if ((this._alert_time != value))
				{
					this.SendPropertyChanging();
					this._alert_time = value;
					this.SendPropertyChanged("alert_time");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cnv_time", DbType="SmallInt NOT NULL")]
		public short cnv_time
		{
			get
			{
				return this._cnv_time;
			}
			set
			{
				if ((this._cnv_time != value))
				{
					this.SendPropertyChanging();
					this._cnv_time = value;
					this.SendPropertyChanged("cnv_time");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_answer_mode", DbType="VarChar(8) NOT NULL", CanBeNull=false)]
		public string pag_answer_mode
		{
			get
			{
				return this._pag_answer_mode;
			}
			set
			{
				if ((this._pag_answer_mode != value))
				{
					this.SendPropertyChanging();
					this._pag_answer_mode = value;
					this.SendPropertyChanged("pag_answer_mode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_priority_mode", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string pag_priority_mode
		{
			get
			{
				return this._pag_priority_mode;
			}
			set
			{
				if ((this._pag_priority_mode != value))
				{
					this.SendPropertyChanging();
					this._pag_priority_mode = value;
					this.SendPropertyChanged("pag_priority_mode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_pag_signal", DbType="Bit NOT NULL")]
		public bool is_pag_signal
		{
			get
			{
				return this._is_pag_signal;
			}
			set
			{
				if ((this._is_pag_signal != value))
				{
					this.SendPropertyChanging();
					this._is_pag_signal = value;
					this.SendPropertyChanged("is_pag_signal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_time", DbType="SmallInt NOT NULL")]
		public short pag_time
		{
			get
			{
				return this._pag_time;
			}
			set
			{
				if ((this._pag_time != value))
				{
					this.SendPropertyChanging();
					this._pag_time = value;
					this.SendPropertyChanged("pag_time");
				}
			}
		}
		
		/// <summary>
		/// Only 0 through 255 fit. For example, (byte)300 wraps to 44 in unchecked C# before it
		/// ever reaches the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_oneshot_time", DbType="TinyInt NOT NULL")]
		public byte oneshot_time
		{
			get
			{
				return this._oneshot_time;
			}
			set
			{
				if ((this._oneshot_time != value))
				{
					this.SendPropertyChanging();
					this._oneshot_time = value;
					this.SendPropertyChanged("oneshot_time");
				}
			}
		}
		
		/// <summary>
		/// A VarChar(24) column, wider than the other mode strings in this class, which are 8 or 16
		/// characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_calling_party_indication_mode", DbType="VarChar(24) NOT NULL", CanBeNull=false)]
		public string calling_party_indication_mode
		{
			get
			{
				return this._calling_party_indication_mode;
			}
			set
			{
				if ((this._calling_party_indication_mode != value))
				{
					this.SendPropertyChanging();
					this._calling_party_indication_mode = value;
					this.SendPropertyChanged("calling_party_indication_mode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ds_out_mode", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string ds_out_mode
		{
			get
			{
				return this._ds_out_mode;
			}
			set
			{
				if ((this._ds_out_mode != value))
				{
					this.SendPropertyChanging();
					this._ds_out_mode = value;
					this.SendPropertyChanged("ds_out_mode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_enable_time_trigger", DbType="Bit NOT NULL")]
		public bool is_enable_time_trigger
		{
			get
			{
				return this._is_enable_time_trigger;
			}
			set
			{
				if ((this._is_enable_time_trigger != value))
				{
					this.SendPropertyChanging();
					this._is_enable_time_trigger = value;
					this.SendPropertyChanged("is_enable_time_trigger");
				}
			}
		}
		
		/// <summary>
		/// Paired with trigger_end_time; both are five-character text columns, like the abs_xfer
		/// pair above.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_trigger_start_time", DbType="VarChar(5) NOT NULL", CanBeNull=false)]
		public string trigger_start_time
		{
			get
			{
				return this._trigger_start_time;
			}
			set
			{
				if ((this._trigger_start_time != value))
				{
					this.SendPropertyChanging();
					this._trigger_start_time = value;
					this.SendPropertyChanged("trigger_start_time");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_trigger_end_time", DbType="VarChar(5) NOT NULL", CanBeNull=false)]
		public string trigger_end_time
		{
			get
			{
				return this._trigger_end_time;
			}
			set
			{
				if ((this._trigger_end_time != value))
				{
					this.SendPropertyChanging();
					this._trigger_end_time = value;
					this.SendPropertyChanged("trigger_end_time");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_trigger_mon_time", DbType="SmallInt NOT NULL")]
		public short trigger_mon_time
		{
			get
			{
				return this._trigger_mon_time;
			}
			set
			{
				if ((this._trigger_mon_time != value))
				{
					this.SendPropertyChanging();
					this._trigger_mon_time = value;
					this.SendPropertyChanged("trigger_mon_time");
				}
			}
		}
		
		/// <summary>
		/// A TinyInt column like oneshot_time, so it shares the 0 to 255 range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_delay", DbType="TinyInt NOT NULL")]
		public byte pag_delay
		{
			get
			{
				return this._pag_delay;
			}
			set
			{
				if ((this._pag_delay != value))
				{
					this.SendPropertyChanging();
					this._pag_delay = value;
					this.SendPropertyChanged("pag_delay");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_enable_input_pag_priority", DbType="Bit NOT NULL")]
		public bool is_enable_input_pag_priority
		{
			get
			{
				return this._is_enable_input_pag_priority;
			}
			set
			{
				if ((this._is_enable_input_pag_priority != value))
				{
					this.SendPropertyChanging();
					this._is_enable_input_pag_priority = value;
					this.SendPropertyChanged("is_enable_input_pag_priority");
				}
			}
		}
		
		/// <summary>
		/// Raised before a column value changes. Its arguments always carry the shared empty-name
		/// instance, not the changed property's name.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a column value changes, with the property name in the arguments.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// The event is invoked only when at least one handler is attached. Protected virtual lets
		/// a subclass run extra work around the notification.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Passes the same static argument object for every property, so handlers cannot
				// tell from it which property is about to change.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called by each setter after the field is written.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new argument object is built per call because each one carries its own
				// property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// One instance stands for one dbo.Contact row. It has the same change-notification pattern as
	/// Func, and pk is again its only key column.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Contact")]
	public class Contact : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// This shared empty-name argument belongs to Contact alone; Func keeps its own copy.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _system_name;
		
		private string _pk;
		
		private short _id;
		
		/// <summary>
		/// Maps to TinyInt, so the value stays within 0 to 255.
		/// </summary>
		private byte _ch;
		
		private string _ein_mode;
		
		/// <summary>
		/// The only field in these classes typed int. It matches an Int column, with the full
		/// 32-bit signed range.
		/// </summary>
		private int _operation_number;
		
		private byte _block_gr_no;
		
		/// <summary>
		/// Several Contact columns, this one among them, are VarChar(6) strings. Each holds at most
		/// six characters, with no length check in the setter.
		/// </summary>
		private string _input_signal_no;
		
		private short _pag_id;
		
		private string _bridge_eout;
		
		private string _remote_stn;
		
		private string _remote_dial;
		
		private string _direct_master;
		
		private string _direct_stn;
		
		private short _network_surveillance;
		
		private string _line_surveillance;
		
		private byte _output_device;
		
		/// <summary>
		/// Leaves every field at its default; the string columns must be filled in before insert
		/// because all of them are NOT NULL.
		/// </summary>
		public Contact()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_system_name", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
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
		
		/// <summary>
		/// Up to 32 characters here, wider than the 24-character keys of Func and CO.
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
		/// A TinyInt column. A byte cannot hold a negative value, so none can be written through
		/// this property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch", DbType="TinyInt NOT NULL")]
		public byte ch
		{
			get
			{
				return this._ch;
			}
			set
			{
				if ((this._ch != value))
				{
					this.SendPropertyChanging();
					this._ch = value;
					this.SendPropertyChanged("ch");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ein_mode", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string ein_mode
		{
			get
			{
				return this._ein_mode;
			}
			set
			{
				if ((this._ein_mode != value))
				{
					this.SendPropertyChanging();
					this._ein_mode = value;
					this.SendPropertyChanged("ein_mode");
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL. Zero is what a new object carries until it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_operation_number", DbType="Int NOT NULL")]
		public int operation_number
		{
			get
			{
				return this._operation_number;
			}
			set
			{
				if ((this._operation_number != value))
				{
					this.SendPropertyChanging();
					this._operation_number = value;
					this.SendPropertyChanged("operation_number");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_input_signal_no", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string input_signal_no
		{
			get
			{
				return this._input_signal_no;
			}
			set
			{
				if ((this._input_signal_no != value))
				{
					this.SendPropertyChanging();
					this._input_signal_no = value;
					this.SendPropertyChanged("input_signal_no");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_id", DbType="SmallInt NOT NULL")]
		public short pag_id
		{
			get
			{
				return this._pag_id;
			}
			set
			{
				if ((this._pag_id != value))
				{
					this.SendPropertyChanging();
					this._pag_id = value;
					this.SendPropertyChanged("pag_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bridge_eout", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string bridge_eout
		{
			get
			{
				return this._bridge_eout;
			}
			set
			{
				if ((this._bridge_eout != value))
				{
					this.SendPropertyChanging();
					this._bridge_eout = value;
					this.SendPropertyChanged("bridge_eout");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_remote_stn", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string remote_stn
		{
			get
			{
				return this._remote_stn;
			}
			set
			{
				if ((this._remote_stn != value))
				{
					this.SendPropertyChanging();
					this._remote_stn = value;
					this.SendPropertyChanged("remote_stn");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) has no fixed length limit, unlike the six-character station columns around
		/// it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_remote_dial", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string remote_dial
		{
			get
			{
				return this._remote_dial;
			}
			set
			{
				if ((this._remote_dial != value))
				{
					this.SendPropertyChanging();
					this._remote_dial = value;
					this.SendPropertyChanged("remote_dial");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_direct_master", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string direct_master
		{
			get
			{
				return this._direct_master;
			}
			set
			{
				if ((this._direct_master != value))
				{
					this.SendPropertyChanging();
					this._direct_master = value;
					this.SendPropertyChanged("direct_master");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_direct_stn", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string direct_stn
		{
			get
			{
				return this._direct_stn;
			}
			set
			{
				if ((this._direct_stn != value))
				{
					this.SendPropertyChanging();
					this._direct_stn = value;
					this.SendPropertyChanged("direct_stn");
				}
			}
		}
		
		/// <summary>
		/// A SmallInt column, while line_surveillance just below is a six-character string. The two
		/// are stored as different types.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_network_surveillance", DbType="SmallInt NOT NULL")]
		public short network_surveillance
		{
			get
			{
				return this._network_surveillance;
			}
			set
			{
				if ((this._network_surveillance != value))
				{
					this.SendPropertyChanging();
					this._network_surveillance = value;
					this.SendPropertyChanged("network_surveillance");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_line_surveillance", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string line_surveillance
		{
			get
			{
				return this._line_surveillance;
			}
			set
			{
				if ((this._line_surveillance != value))
				{
					this.SendPropertyChanging();
					this._line_surveillance = value;
					this.SendPropertyChanged("line_surveillance");
				}
			}
		}
		
		/// <summary>
		/// A TinyInt column holding values from 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_output_device", DbType="TinyInt NOT NULL")]
		public byte output_device
		{
			get
			{
				return this._output_device;
			}
			set
			{
				if ((this._output_device != value))
				{
					this.SendPropertyChanging();
					this._output_device = value;
					this.SendPropertyChanged("output_device");
				}
			}
		}
		
		/// <summary>
		/// Raised before a column changes, with the shared empty-name argument.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Fires PropertyChanging only when a handler is attached; otherwise the call does nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Sends the changed property's name in a fresh argument object.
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
	/// One instance stands for one dbo.CO row, keyed by pk. Columns are matched by the names in
	/// their attributes, so the order of properties in the class does not matter to the mapping.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CO")]
	public class CO : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// CO's own shared empty-name argument for PropertyChanging.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// SmallInt backing field. As in the other classes, it is not part of the key.
		/// </summary>
		private short _id;
		
		private string _pk;
		
		private string _system_name;
		
		private string _audio_in_mode;
		
		private string _audio_out_mode;
		
		private string _co_name;
		
		/// <summary>
		/// This field and _co_line_mon_time are TinyInt columns, held as bytes from 0 to 255.
		/// </summary>
		private byte _co_line_time;
		
		private byte _co_line_mon_time;
		
		private bool _is_enable_co_call;
		
		private short _co_access;
		
		private string _xfer_telephone;
		
		private bool _is_enable_did;
		
		private bool _is_enable_dil;
		
		private string _dil_representative_sta;
		
		private string _dil_member_sta1;
		
		private string _dil_member_sta2;
		
		private string _dil_member_sta3;
		
		private bool _is_enable_co_passwd;
		
		/// <summary>
		/// Leaves strings null, numbers 0 and flags false until they are set.
		/// </summary>
		public CO()
		{
		}
		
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
		/// The identity column for CO rows, up to 24 characters.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_system_name", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_audio_in_mode", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string audio_in_mode
		{
			get
			{
				return this._audio_in_mode;
			}
			set
			{
				if ((this._audio_in_mode != value))
				{
					this.SendPropertyChanging();
					this._audio_in_mode = value;
					this.SendPropertyChanged("audio_in_mode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_audio_out_mode", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string audio_out_mode
		{
			get
			{
				return this._audio_out_mode;
			}
			set
			{
				if ((this._audio_out_mode != value))
				{
					this.SendPropertyChanging();
					this._audio_out_mode = value;
					this.SendPropertyChanged("audio_out_mode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_co_name", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string co_name
		{
			get
			{
				return this._co_name;
			}
			set
			{
				if ((this._co_name != value))
				{
					this.SendPropertyChanging();
					this._co_name = value;
					this.SendPropertyChanged("co_name");
				}
			}
		}
		
		/// <summary>
		/// A byte property, so values are limited to 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_co_line_time", DbType="TinyInt NOT NULL")]
		public byte co_line_time
		{
			get
			{
				return this._co_line_time;
			}
			set
			{
				if ((this._co_line_time != value))
				{
					this.SendPropertyChanging();
					this._co_line_time = value;
					this.SendPropertyChanged("co_line_time");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_co_line_mon_time", DbType="TinyInt NOT NULL")]
		public byte co_line_mon_time
		{
			get
			{
				return this._co_line_mon_time;
			}
			set
			{
				if ((this._co_line_mon_time != value))
				{
					this.SendPropertyChanging();
					this._co_line_mon_time = value;
					this.SendPropertyChanged("co_line_mon_time");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_enable_co_call", DbType="Bit NOT NULL")]
		public bool is_enable_co_call
		{
			get
			{
				return this._is_enable_co_call;
			}
			set
			{
				if ((this._is_enable_co_call != value))
				{
					this.SendPropertyChanging();
					this._is_enable_co_call = value;
					this.SendPropertyChanged("is_enable_co_call");
				}
			}
		}
		
		/// <summary>
		/// A SmallInt column with a signed 16-bit range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_co_access", DbType="SmallInt NOT NULL")]
		public short co_access
		{
			get
			{
				return this._co_access;
			}
			set
			{
				if ((this._co_access != value))
				{
					this.SendPropertyChanging();
					this._co_access = value;
					this.SendPropertyChanged("co_access");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX), so no fixed length applies to this string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xfer_telephone", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string xfer_telephone
		{
			get
			{
				return this._xfer_telephone;
			}
			set
			{
				if ((this._xfer_telephone != value))
				{
					this.SendPropertyChanging();
					this._xfer_telephone = value;
					this.SendPropertyChanged("xfer_telephone");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_enable_did", DbType="Bit NOT NULL")]
		public bool is_enable_did
		{
			get
			{
				return this._is_enable_did;
			}
			set
			{
				if ((this._is_enable_did != value))
				{
					this.SendPropertyChanging();
					this._is_enable_did = value;
					this.SendPropertyChanged("is_enable_did");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_enable_dil", DbType="Bit NOT NULL")]
		public bool is_enable_dil
		{
			get
			{
				return this._is_enable_dil;
			}
			set
			{
				if ((this._is_enable_dil != value))
				{
					this.SendPropertyChanging();
					this._is_enable_dil = value;
					this.SendPropertyChanged("is_enable_dil");
				}
			}
		}
		
		/// <summary>
		/// This column and the three dil_member_sta columns that follow are separate fixed slots of
		/// up to six characters each, not a list. A fourth member would need a new column and a new
		/// property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dil_representative_sta", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string dil_representative_sta
		{
			get
			{
				return this._dil_representative_sta;
			}
			set
			{
				if ((this._dil_representative_sta != value))
				{
					this.SendPropertyChanging();
					this._dil_representative_sta = value;
					this.SendPropertyChanged("dil_representative_sta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dil_member_sta1", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string dil_member_sta1
		{
			get
			{
				return this._dil_member_sta1;
			}
			set
			{
				if ((this._dil_member_sta1 != value))
				{
					this.SendPropertyChanging();
					this._dil_member_sta1 = value;
					this.SendPropertyChanged("dil_member_sta1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dil_member_sta2", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string dil_member_sta2
		{
			get
			{
				return this._dil_member_sta2;
			}
			set
			{
				if ((this._dil_member_sta2 != value))
				{
					this.SendPropertyChanging();
					this._dil_member_sta2 = value;
					this.SendPropertyChanged("dil_member_sta2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dil_member_sta3", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string dil_member_sta3
		{
			get
			{
				return this._dil_member_sta3;
			}
			set
			{
				if ((this._dil_member_sta3 != value))
				{
					this.SendPropertyChanging();
					this._dil_member_sta3 = value;
					this.SendPropertyChanged("dil_member_sta3");
				}
			}
		}
		
		/// <summary>
		/// A Bit column; a new CO object holds false until it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_enable_co_passwd", DbType="Bit NOT NULL")]
		public bool is_enable_co_passwd
		{
			get
			{
				return this._is_enable_co_passwd;
			}
			set
			{
				if ((this._is_enable_co_passwd != value))
				{
					this.SendPropertyChanging();
					this._is_enable_co_passwd = value;
					this.SendPropertyChanged("is_enable_co_passwd");
				}
			}
		}
		
		/// <summary>
		/// Raised before a column changes; it always carries the shared empty-name argument.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Fires only when a handler is attached, using CO's static argument.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds a new argument object per call so the changed property's name reaches the
		/// handlers.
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
#pragma warning restore 1591
