/*
 * Maps three SQL Server tables (dbo.AFExternalCtrl, dbo.ScanMonitorGroup and dbo.Paging) to LINQ
 * to SQL entity classes, one flat class per table with one property per column and no associations
 * between them. Each class follows the same pattern: a private backing field named in the Storage
 * setting, a public property whose setter raises PropertyChanging, assigns, then raises
 * PropertyChanged, and two protected helpers that fire those events. The Storage setting lets LINQ
 * to SQL fill the fields directly when materializing rows, so loading a row does not run the
 * setters and raises no events. Later assignments go through the setters, which is how a
 * DataContext watching these events learns that an entity needs an UPDATE.
 */
namespace ExportPI8 {
	using System;
	using System.Data;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;

	/// <summary>
	/// Row of dbo.AFExternalCtrl holding a string key, a system name, a channel byte, two timer
	/// flags, a timer signal number and ten fixed timer slots. Any code that reads or writes the
	/// slots must name each property; there is no indexed access.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AFExternalCtrl")]
	public class AFExternalCtrl : INotifyPropertyChanging, INotifyPropertyChanged {
		
		/// <summary>
		/// One instance is shared by every AFExternalCtrl object and every property. Its property
		/// name is empty, so a PropertyChanging handler cannot tell which column is about to
		/// change, only that one is.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// The constructor sets nothing, so a new object starts with 0 in every numeric field,
		/// false in both flags and null in every string. It must have pk and system_name filled
		/// before insert because their columns are NOT NULL.
		/// </summary>
		private short _id;
		private string _pk;
		private string _system_name;
		private byte _ch;
		private bool _ext_timer_is_enable;
		private byte _ext_timer_sig_no;
		private bool _ext_timer_is_enable_ctrl;
		private short _ext_timer_pag_id1;
		private short _ext_timer_pag_id2;
		private short _ext_timer_pag_id3;
		private short _ext_timer_pag_id4;
		private short _ext_timer_pag_id5;
		private short _ext_timer_pag_id6;
		private short _ext_timer_pag_id7;
		private short _ext_timer_pag_id8;
		private short _ext_timer_pag_id9;
		private short _ext_timer_pag_id10;
		
		public AFExternalCtrl() {
		}
		
		/// <summary>
		/// This column is a plain SmallInt and not the key. Two rows may share an id as far as this
		/// mapping is concerned; row identity comes from pk.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", DbType="SmallInt NOT NULL")]
		public short id {
			get {
				return this._id;
			}
			set {
				// Each setter returns without raising events when the new value equals the stored
				// one. For example, setting id from 7 to 7 does nothing, while 7 to 9 raises
				// PropertyChanging, stores 9, then raises PropertyChanged("id").
				if ((this._id != value)) {
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
				}
			}
		}
		
		/// <summary>
		/// The primary key that LINQ to SQL uses to match loaded rows to objects and to target
		/// UPDATE and DELETE statements. The setter accepts null and any length; nothing here
		/// checks the VarChar(32) limit or the NOT NULL rule before the database sees the value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pk", DbType="VarChar(32) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string pk {
			get {
				return this._pk;
			}
			set {
				// String != compares contents, so assigning a different string instance with the
				// same characters raises no events and does not mark the entity changed.
				if ((this._pk != value)) {
					// PropertyChanging has to fire before the assignment so that a listener can
					// still read the old value; firing it after would leave a change tracker with
					// only the new one.
					this.SendPropertyChanging();
					this._pk = value;
					this.SendPropertyChanged("pk");
				}
			}
		}
		
		/// <summary>
		/// Limited to 16 characters in the database. A longer value is stored in the object without
		/// complaint and only fails once it is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_system_name", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string system_name {
			get {
				return this._system_name;
			}
			set {
				if ((this._system_name != value)) {
					this.SendPropertyChanging();
					this._system_name = value;
					this.SendPropertyChanged("system_name");
				}
			}
		}
		
		/// <summary>
		/// byte matches TinyInt exactly, 0 to 255, so every value the column can hold fits without
		/// conversion.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ch", DbType="TinyInt NOT NULL")]
		public byte ch {
			get {
				return this._ch;
			}
			set {
				if ((this._ch != value)) {
					this.SendPropertyChanging();
					this._ch = value;
					this.SendPropertyChanged("ch");
				}
			}
		}
		
		/// <summary>
		/// bool maps to a Bit column; false is both the default for a new object and a legal stored
		/// value, so an unset flag cannot be told apart from one set to false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ext_timer_is_enable", DbType="Bit NOT NULL")]
		public bool ext_timer_is_enable {
			get {
				return this._ext_timer_is_enable;
			}
			set {
				if ((this._ext_timer_is_enable != value)) {
					this.SendPropertyChanging();
					this._ext_timer_is_enable = value;
					this.SendPropertyChanged("ext_timer_is_enable");
				}
			}
		}
		
		/// <summary>
		/// Another TinyInt held as a byte, with the same 0 to 255 range as ch.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ext_timer_sig_no", DbType="TinyInt NOT NULL")]
		public byte ext_timer_sig_no {
			get {
				return this._ext_timer_sig_no;
			}
			set {
				if ((this._ext_timer_sig_no != value)) {
					this.SendPropertyChanging();
					this._ext_timer_sig_no = value;
					this.SendPropertyChanged("ext_timer_sig_no");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ext_timer_is_enable_ctrl", DbType="Bit NOT NULL")]
		public bool ext_timer_is_enable_ctrl {
			get {
				return this._ext_timer_is_enable_ctrl;
			}
			set {
				if ((this._ext_timer_is_enable_ctrl != value)) {
					this.SendPropertyChanging();
					this._ext_timer_is_enable_ctrl = value;
					this.SendPropertyChanged("ext_timer_is_enable_ctrl");
				}
			}
		}
		
		/// <summary>
		/// First of ten SmallInt slots, ext_timer_pag_id1 through ext_timer_pag_id10, each an
		/// independent column with range -32768 to 32767. Adding an eleventh needs a new field, a
		/// property and a matching column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ext_timer_pag_id1", DbType="SmallInt NOT NULL")]
		public short ext_timer_pag_id1 {
			get {
				return this._ext_timer_pag_id1;
			}
			set {
				if ((this._ext_timer_pag_id1 != value)) {
					this.SendPropertyChanging();
					this._ext_timer_pag_id1 = value;
					// The string passed here must match the property name exactly; a renamed
					// property with a stale string would notify listeners about a name that no
					// longer exists.
					this.SendPropertyChanged("ext_timer_pag_id1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ext_timer_pag_id2", DbType="SmallInt NOT NULL")]
		public short ext_timer_pag_id2 {
			get {
				return this._ext_timer_pag_id2;
			}
			set {
				if ((this._ext_timer_pag_id2 != value)) {
					this.SendPropertyChanging();
					this._ext_timer_pag_id2 = value;
					this.SendPropertyChanged("ext_timer_pag_id2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ext_timer_pag_id3", DbType="SmallInt NOT NULL")]
		public short ext_timer_pag_id3 {
			get {
				return this._ext_timer_pag_id3;
			}
			set {
				if ((this._ext_timer_pag_id3 != value)) {
					this.SendPropertyChanging();
					this._ext_timer_pag_id3 = value;
					this.SendPropertyChanged("ext_timer_pag_id3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ext_timer_pag_id4", DbType="SmallInt NOT NULL")]
		public short ext_timer_pag_id4 {
			get {
				return this._ext_timer_pag_id4;
			}
			set {
				if ((this._ext_timer_pag_id4 != value)) {
					this.SendPropertyChanging();
					this._ext_timer_pag_id4 = value;
					this.SendPropertyChanged("ext_timer_pag_id4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ext_timer_pag_id5", DbType="SmallInt NOT NULL")]
		public short ext_timer_pag_id5 {
			get {
				return this._ext_timer_pag_id5;
			}
			set {
				if ((this._ext_timer_pag_id5 != value)) {
					this.SendPropertyChanging();
					this._ext_timer_pag_id5 = value;
					this.SendPropertyChanged("ext_timer_pag_id5");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ext_timer_pag_id6", DbType="SmallInt NOT NULL")]
		public short ext_timer_pag_id6 {
			get {
				return this._ext_timer_pag_id6;
			}
			set {
				if ((this._ext_timer_pag_id6 != value)) {
					this.SendPropertyChanging();
					this._ext_timer_pag_id6 = value;
					this.SendPropertyChanged("ext_timer_pag_id6");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ext_timer_pag_id7", DbType="SmallInt NOT NULL")]
		public short ext_timer_pag_id7 {
			get {
				return this._ext_timer_pag_id7;
			}
			set {
				if ((this._ext_timer_pag_id7 != value)) {
					this.SendPropertyChanging();
					this._ext_timer_pag_id7 = value;
					this.SendPropertyChanged("ext_timer_pag_id7");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ext_timer_pag_id8", DbType="SmallInt NOT NULL")]
		public short ext_timer_pag_id8 {
			get {
				return this._ext_timer_pag_id8;
			}
			set {
				if ((this._ext_timer_pag_id8 != value)) {
					this.SendPropertyChanging();
					this._ext_timer_pag_id8 = value;
					this.SendPropertyChanged("ext_timer_pag_id8");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ext_timer_pag_id9", DbType="SmallInt NOT NULL")]
		public short ext_timer_pag_id9 {
			get {
				return this._ext_timer_pag_id9;
			}
			set {
				if ((this._ext_timer_pag_id9 != value)) {
					this.SendPropertyChanging();
					this._ext_timer_pag_id9 = value;
					this.SendPropertyChanged("ext_timer_pag_id9");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ext_timer_pag_id10", DbType="SmallInt NOT NULL")]
		public short ext_timer_pag_id10 {
			get {
				return this._ext_timer_pag_id10;
			}
			set {
				if ((this._ext_timer_pag_id10 != value)) {
					this.SendPropertyChanging();
					this._ext_timer_pag_id10 = value;
					this.SendPropertyChanged("ext_timer_pag_id10");
				}
			}
		}
		
		/// <summary>
		/// Raised with the shared empty arguments before any column value changes.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after the value is stored, carrying the column's property name.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Protected and virtual, so a derived class can replace or extend how the pre-change
		/// notice is raised. With no subscribers it does nothing and the setter still stores the
		/// value.
		/// </summary>
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new arguments on each call because, unlike the changing event, this one
		/// carries the specific property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	/// <summary>
	/// Row of dbo.ScanMonitorGroup, identified by pk, with a line number, a group number and
	/// sixteen short string slots mon_grp_sta1 to mon_grp_sta16.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ScanMonitorGroup")]
	public class ScanMonitorGroup : INotifyPropertyChanging, INotifyPropertyChanged {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _system_name;
		
		private string _pk;
		
		private short _id;
		
		private byte _line_no;
		
		private byte _group_no;
		
		/// <summary>
		/// All sixteen slot fields start as null on a new object even though their columns are NOT
		/// NULL, so each must be assigned, at least to an empty string, before an insert can
		/// succeed.
		/// </summary>
		private string _mon_grp_sta1;
		
		private string _mon_grp_sta2;
		
		private string _mon_grp_sta3;
		
		private string _mon_grp_sta4;
		
		private string _mon_grp_sta5;
		
		private string _mon_grp_sta6;
		
		private string _mon_grp_sta7;
		
		private string _mon_grp_sta8;
		
		private string _mon_grp_sta9;
		
		private string _mon_grp_sta10;
		
		private string _mon_grp_sta11;
		
		private string _mon_grp_sta12;
		
		private string _mon_grp_sta13;
		
		private string _mon_grp_sta14;
		
		private string _mon_grp_sta15;
		
		private string _mon_grp_sta16;
		
		/// <summary>
		/// Creates an empty row object; nothing is read from or written to the database until a
		/// DataContext attaches or inserts it.
		/// </summary>
		public ScanMonitorGroup() {
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_system_name", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string system_name {
			get {
				return this._system_name;
			}
			set {
				if ((this._system_name != value)) {
					this.SendPropertyChanging();
					this._system_name = value;
					this.SendPropertyChanged("system_name");
				}
			}
		}
		
		/// <summary>
		/// Same key layout as the other two tables: a VarChar(32) string rather than the SmallInt
		/// id.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pk", DbType="VarChar(32) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string pk {
			get {
				return this._pk;
			}
			set {
				if ((this._pk != value)) {
					this.SendPropertyChanging();
					this._pk = value;
					this.SendPropertyChanged("pk");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", DbType="SmallInt NOT NULL")]
		public short id {
			get {
				return this._id;
			}
			set {
				if ((this._id != value)) {
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
				}
			}
		}
		
		/// <summary>
		/// line_no and group_no are TinyInt, so values above 255 cannot be assigned; converting a
		/// larger int to byte needs an explicit cast, which wraps unless it runs in a checked
		/// context.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_line_no", DbType="TinyInt NOT NULL")]
		public byte line_no {
			get {
				return this._line_no;
			}
			set {
				if ((this._line_no != value)) {
					this.SendPropertyChanging();
					this._line_no = value;
					this.SendPropertyChanged("line_no");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_group_no", DbType="TinyInt NOT NULL")]
		public byte group_no {
			get {
				return this._group_no;
			}
			set {
				if ((this._group_no != value)) {
					this.SendPropertyChanging();
					this._group_no = value;
					this.SendPropertyChanged("group_no");
				}
			}
		}
		
		/// <summary>
		/// Each slot allows at most 6 characters in the database. For example, a 7-character value
		/// is kept in the object but is rejected when written to the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mon_grp_sta1", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string mon_grp_sta1 {
			get {
				return this._mon_grp_sta1;
			}
			set {
				if ((this._mon_grp_sta1 != value)) {
					this.SendPropertyChanging();
					this._mon_grp_sta1 = value;
					this.SendPropertyChanged("mon_grp_sta1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mon_grp_sta2", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string mon_grp_sta2 {
			get {
				return this._mon_grp_sta2;
			}
			set {
				if ((this._mon_grp_sta2 != value)) {
					this.SendPropertyChanging();
					this._mon_grp_sta2 = value;
					this.SendPropertyChanged("mon_grp_sta2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mon_grp_sta3", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string mon_grp_sta3 {
			get {
				return this._mon_grp_sta3;
			}
			set {
				if ((this._mon_grp_sta3 != value)) {
					this.SendPropertyChanging();
					this._mon_grp_sta3 = value;
					this.SendPropertyChanged("mon_grp_sta3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mon_grp_sta4", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string mon_grp_sta4 {
			get {
				return this._mon_grp_sta4;
			}
			set {
				if ((this._mon_grp_sta4 != value)) {
					this.SendPropertyChanging();
					this._mon_grp_sta4 = value;
					this.SendPropertyChanged("mon_grp_sta4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mon_grp_sta5", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string mon_grp_sta5 {
			get {
				return this._mon_grp_sta5;
			}
			set {
				if ((this._mon_grp_sta5 != value)) {
					this.SendPropertyChanging();
					this._mon_grp_sta5 = value;
					this.SendPropertyChanged("mon_grp_sta5");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mon_grp_sta6", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string mon_grp_sta6 {
			get {
				return this._mon_grp_sta6;
			}
			set {
				if ((this._mon_grp_sta6 != value)) {
					this.SendPropertyChanging();
					this._mon_grp_sta6 = value;
					this.SendPropertyChanged("mon_grp_sta6");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mon_grp_sta7", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string mon_grp_sta7 {
			get {
				return this._mon_grp_sta7;
			}
			set {
				if ((this._mon_grp_sta7 != value)) {
					this.SendPropertyChanging();
					this._mon_grp_sta7 = value;
					this.SendPropertyChanged("mon_grp_sta7");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mon_grp_sta8", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string mon_grp_sta8 {
			get {
				return this._mon_grp_sta8;
			}
			set {
				if ((this._mon_grp_sta8 != value)) {
					this.SendPropertyChanging();
					this._mon_grp_sta8 = value;
					this.SendPropertyChanged("mon_grp_sta8");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mon_grp_sta9", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string mon_grp_sta9 {
			get {
				return this._mon_grp_sta9;
			}
			set {
				if ((this._mon_grp_sta9 != value)) {
					this.SendPropertyChanging();
					this._mon_grp_sta9 = value;
					this.SendPropertyChanged("mon_grp_sta9");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mon_grp_sta10", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string mon_grp_sta10 {
			get {
				return this._mon_grp_sta10;
			}
			set {
				if ((this._mon_grp_sta10 != value)) {
					this.SendPropertyChanging();
					this._mon_grp_sta10 = value;
					this.SendPropertyChanged("mon_grp_sta10");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mon_grp_sta11", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string mon_grp_sta11 {
			get {
				return this._mon_grp_sta11;
			}
			set {
				if ((this._mon_grp_sta11 != value)) {
					this.SendPropertyChanging();
					this._mon_grp_sta11 = value;
					this.SendPropertyChanged("mon_grp_sta11");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mon_grp_sta12", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string mon_grp_sta12 {
			get {
				return this._mon_grp_sta12;
			}
			set {
				if ((this._mon_grp_sta12 != value)) {
					this.SendPropertyChanging();
					this._mon_grp_sta12 = value;
					this.SendPropertyChanged("mon_grp_sta12");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mon_grp_sta13", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string mon_grp_sta13 {
			get {
				return this._mon_grp_sta13;
			}
			set {
				if ((this._mon_grp_sta13 != value)) {
					this.SendPropertyChanging();
					this._mon_grp_sta13 = value;
					this.SendPropertyChanged("mon_grp_sta13");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mon_grp_sta14", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string mon_grp_sta14 {
			get {
				return this._mon_grp_sta14;
			}
			set {
				if ((this._mon_grp_sta14 != value)) {
					this.SendPropertyChanging();
					this._mon_grp_sta14 = value;
					this.SendPropertyChanged("mon_grp_sta14");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mon_grp_sta15", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string mon_grp_sta15 {
			get {
				return this._mon_grp_sta15;
			}
			set {
				if ((this._mon_grp_sta15 != value)) {
					this.SendPropertyChanging();
					this._mon_grp_sta15 = value;
					this.SendPropertyChanged("mon_grp_sta15");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mon_grp_sta16", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string mon_grp_sta16 {
			get {
				return this._mon_grp_sta16;
			}
			set {
				if ((this._mon_grp_sta16 != value)) {
					this.SendPropertyChanging();
					this._mon_grp_sta16 = value;
					this.SendPropertyChanged("mon_grp_sta16");
				}
			}
		}
		
		/// <summary>
		/// Same event pair as AFExternalCtrl; each class declares its own events and helpers
		/// because there is no shared base class.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Uses this class's own static empty arguments, distinct from the copy in the other
		/// classes but equivalent in content.
		/// </summary>
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	/// <summary>
	/// Row of dbo.Paging, the smallest of the three: a key, a system name, a SmallInt number and a
	/// name limited to 8 characters.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Paging")]
	public class Paging : INotifyPropertyChanging, INotifyPropertyChanged {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _system_name;
		
		private string _pk;
		
		private short _pag_no;
		
		private string _pag_name;
		
		/// <summary>
		/// Leaves pag_no at 0 and all three strings null.
		/// </summary>
		public Paging() {
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_system_name", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string system_name {
			get {
				return this._system_name;
			}
			set {
				if ((this._system_name != value)) {
					this.SendPropertyChanging();
					this._system_name = value;
					this.SendPropertyChanged("system_name");
				}
			}
		}

        /// <summary>
        /// Key column as in the other tables; two Paging objects with the same pk loaded through
        /// one DataContext resolve to the same object instance.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pk", DbType="VarChar(32) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string pk {
			get {
				return this._pk;
			}
			set {
				if ((this._pk != value)) {
					this.SendPropertyChanging();
					this._pk = value;
					this.SendPropertyChanged("pk");
				}
			}
		}
		
		/// <summary>
		/// Held as short to match SmallInt; values outside -32768 to 32767 cannot be stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_no", DbType="SmallInt NOT NULL")]
		public short pag_no {
			get {
				return this._pag_no;
			}
			set {
				if ((this._pag_no != value)) {
					this.SendPropertyChanging();
					this._pag_no = value;
					this.SendPropertyChanged("pag_no");
				}
			}
		}
		
		/// <summary>
		/// VarChar(8), the shortest text column here; as with the other strings, the setter neither
		/// trims nor checks length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_name", DbType="VarChar(8) NOT NULL", CanBeNull=false)]
		public string pag_name {
			get {
				return this._pag_name;
			}
			set {
				if ((this._pag_name != value)) {
					this.SendPropertyChanging();
					this._pag_name = value;
					this.SendPropertyChanged("pag_name");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Fires the pre-change notice for Paging; a DataContext relies on it to record original
		/// values before the setter overwrites them.
		/// </summary>
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Fires after the new value is stored, with the name passed in by the setter.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
