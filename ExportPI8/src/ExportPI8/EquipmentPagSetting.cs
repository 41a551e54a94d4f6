/*
 * Maps each row of the dbo.EquipmentPagSetting table to one object for LINQ to SQL. The row has a
 * 16-character system name, a 32-character primary key pk, two SmallInt columns id and pag_no, and
 * 34 bit columns: line1–line16, pa1–pa2 and contact1–contact16. Every setter compares the new
 * value with the stored one and, only when they differ, raises PropertyChanging, writes the field
 * and raises PropertyChanged with the property name. LINQ to SQL fills the private fields directly
 * through the Storage names when it reads rows, so only later assignments through the properties
 * produce notifications. The change-notification pattern matches the BlockingGroup entity.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace ExportPI8
{
	/// <summary>
	/// LINQ to SQL takes the table name from this attribute. Only members carrying ColumnAttribute
	/// take part in queries and updates.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.EquipmentPagSetting")]
	public class EquipmentPagSetting : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared PropertyChanging argument object with an empty name is used for every column.
		/// Listeners learn that something will change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backs system_name. It is declared before pk, but field order has no effect on mapping,
		/// which comes from the attributes.
		/// </summary>
		private string _system_name;
		
		/// <summary>
		/// Holds the primary-key text, up to 32 characters in the database. It is null until
		/// assigned on a new object.
		/// </summary>
		private string _pk;

		/// <summary>
		/// short matches SmallInt, so in-memory values stay in -32768 to 32767. Any narrower range
		/// would have to be enforced elsewhere.
		/// </summary>
		private short _id;
		
		/// <summary>
		/// Also SmallInt. It is a separate column from id and takes no part in the primary key.
		/// </summary>
		private short _pag_no;
		
		/// <summary>
		/// _line1 through _line16 back 16 Bit NOT NULL columns and default to false.
		/// </summary>
		private bool _line1;
		
		private bool _line2;
		
		private bool _line3;
		
		private bool _line4;
		
		private bool _line5;
		
		private bool _line6;
		
		private bool _line7;
		
		private bool _line8;
		
		private bool _line9;
		
		private bool _line10;
		
		private bool _line11;
		
		private bool _line12;
		
		private bool _line13;
		
		private bool _line14;
		
		private bool _line15;
		
		private bool _line16;
		
		/// <summary>
		/// _pa1 and _pa2 back two more Bit NOT NULL columns.
		/// </summary>
		private bool _pa1;
		
		private bool _pa2;
		
		/// <summary>
		/// _contact1 through _contact16 back the last 16 Bit NOT NULL columns, for 34 flags in all.
		/// </summary>
		private bool _contact1;
		
		private bool _contact2;
		
		private bool _contact3;
		
		private bool _contact4;
		
		private bool _contact5;
		
		private bool _contact6;
		
		private bool _contact7;
		
		private bool _contact8;
		
		private bool _contact9;
		
		private bool _contact10;
		
		private bool _contact11;
		
		private bool _contact12;
		
		private bool _contact13;
		
		private bool _contact14;
		
		private bool _contact15;
		
		private bool _contact16;

		/// <summary>
		/// Leaves every field at its default: null strings, zero for id and pag_no and false for
		/// all 34 flags. system_name and pk must be set before insert because their columns are NOT
		/// NULL.
		/// </summary>
		public EquipmentPagSetting()
		{
		}
		
		/// <summary>
		/// CanBeNull=false and NOT NULL describe the column. The setter below accepts null and any
		/// length without checking.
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
				// Strings compare by value here, so reassigning identical text raises no events
				// and marks nothing as changed.
				if ((this._system_name != value))
				{
					this.SendPropertyChanging();
					this._system_name = value;
					this.SendPropertyChanged("system_name");
				}
			}
		}
		
		/// <summary>
		/// Identity of the row for LINQ to SQL. Tracked objects are matched and updated or deleted
		/// by this key, unlike id, which is not marked as a key.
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
				// Changing event first, then the write, then the changed event. Listeners that
				// record original values depend on seeing the field before it is overwritten.
				if ((this._pk != value))
				{
					this.SendPropertyChanging();
					this._pk = value;
					this.SendPropertyChanged("pk");
				}
			}
		}
		
		/// <summary>
		/// Setting id from an int needs a cast. For example, (short)40000 wraps to -25536 in an
		/// unchecked context, and the setter stores whatever arrives.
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
		/// Same pattern as id. For example, on a loaded row with pag_no 3, setting 3 does nothing
		/// and setting 4 raises both events, the second with "pag_no".
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_no", DbType="SmallInt NOT NULL")]
		public short pag_no
		{
			get
			{
				return this._pag_no;
			}
			set
			{
				if ((this._pag_no != value))
				{
					this.SendPropertyChanging();
					this._pag_no = value;
					this.SendPropertyChanged("pag_no");
				}
			}
		}
		
		/// <summary>
		/// Storage points at _line1, which is what LINQ to SQL writes when materializing a row.
		/// Keep it in step with the field name if either is renamed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_line1", DbType="Bit NOT NULL")]
		public bool line1
		{
			get
			{
				return this._line1;
			}
			set
			{
				if ((this._line1 != value))
				{
					this.SendPropertyChanging();
					this._line1 = value;
					this.SendPropertyChanged("line1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_line2", DbType="Bit NOT NULL")]
		public bool line2
		{
			get
			{
				return this._line2;
			}
			set
			{
				if ((this._line2 != value))
				{
					this.SendPropertyChanging();
					this._line2 = value;
					this.SendPropertyChanged("line2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_line3", DbType="Bit NOT NULL")]
		public bool line3
		{
			get
			{
				return this._line3;
			}
			set
			{
				if ((this._line3 != value))
				{
					this.SendPropertyChanging();
					this._line3 = value;
					this.SendPropertyChanged("line3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_line4", DbType="Bit NOT NULL")]
		public bool line4
		{
			get
			{
				return this._line4;
			}
			set
			{
				if ((this._line4 != value))
				{
					this.SendPropertyChanging();
					this._line4 = value;
					this.SendPropertyChanged("line4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_line5", DbType="Bit NOT NULL")]
		public bool line5
		{
			get
			{
				return this._line5;
			}
			set
			{
				if ((this._line5 != value))
				{
					this.SendPropertyChanging();
					this._line5 = value;
					this.SendPropertyChanged("line5");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_line6", DbType="Bit NOT NULL")]
		public bool line6
		{
			get
			{
				return this._line6;
			}
			set
			{
				if ((this._line6 != value))
				{
					this.SendPropertyChanging();
					this._line6 = value;
					this.SendPropertyChanged("line6");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_line7", DbType="Bit NOT NULL")]
		public bool line7
		{
			get
			{
				return this._line7;
			}
			set
			{
				if ((this._line7 != value))
				{
					this.SendPropertyChanging();
					this._line7 = value;
					this.SendPropertyChanged("line7");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_line8", DbType="Bit NOT NULL")]
		public bool line8
		{
			get
			{
				return this._line8;
			}
			set
			{
				if ((this._line8 != value))
				{
					this.SendPropertyChanging();
					this._line8 = value;
					this.SendPropertyChanged("line8");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_line9", DbType="Bit NOT NULL")]
		public bool line9
		{
			get
			{
				return this._line9;
			}
			set
			{
				if ((this._line9 != value))
				{
					this.SendPropertyChanging();
					this._line9 = value;
					this.SendPropertyChanged("line9");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_line10", DbType="Bit NOT NULL")]
		public bool line10
		{
			get
			{
				return this._line10;
			}
			set
			{
				if ((this._line10 != value))
				{
					this.SendPropertyChanging();
					this._line10 = value;
					this.SendPropertyChanged("line10");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_line11", DbType="Bit NOT NULL")]
		public bool line11
		{
			get
			{
				return this._line11;
			}
			set
			{
				if ((this._line11 != value))
				{
					this.SendPropertyChanging();
					this._line11 = value;
					this.SendPropertyChanged("line11");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_line12", DbType="Bit NOT NULL")]
		public bool line12
		{
			get
			{
				return this._line12;
			}
			set
			{
				if ((this._line12 != value))
				{
					this.SendPropertyChanging();
					this._line12 = value;
					this.SendPropertyChanged("line12");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_line13", DbType="Bit NOT NULL")]
		public bool line13
		{
			get
			{
				return this._line13;
			}
			set
			{
				if ((this._line13 != value))
				{
					this.SendPropertyChanging();
					this._line13 = value;
					this.SendPropertyChanged("line13");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_line14", DbType="Bit NOT NULL")]
		public bool line14
		{
			get
			{
				return this._line14;
			}
			set
			{
				if ((this._line14 != value))
				{
					this.SendPropertyChanging();
					this._line14 = value;
					this.SendPropertyChanged("line14");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_line15", DbType="Bit NOT NULL")]
		public bool line15
		{
			get
			{
				return this._line15;
			}
			set
			{
				if ((this._line15 != value))
				{
					this.SendPropertyChanging();
					this._line15 = value;
					this.SendPropertyChanged("line15");
				}
			}
		}
		
		/// <summary>
		/// Last of the 16 line columns. Code that builds names such as "line" + n must keep n
		/// within 1 to 16.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_line16", DbType="Bit NOT NULL")]
		public bool line16
		{
			get
			{
				return this._line16;
			}
			set
			{
				if ((this._line16 != value))
				{
					this.SendPropertyChanging();
					this._line16 = value;
					this.SendPropertyChanged("line16");
				}
			}
		}
		
		/// <summary>
		/// pa1 and pa2 are the only columns in their group. Each follows the same compare, notify,
		/// write, notify order as the others.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pa1", DbType="Bit NOT NULL")]
		public bool pa1
		{
			get
			{
				return this._pa1;
			}
			set
			{
				if ((this._pa1 != value))
				{
					this.SendPropertyChanging();
					this._pa1 = value;
					this.SendPropertyChanged("pa1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pa2", DbType="Bit NOT NULL")]
		public bool pa2
		{
			get
			{
				return this._pa2;
			}
			set
			{
				if ((this._pa2 != value))
				{
					this.SendPropertyChanging();
					this._pa2 = value;
					this.SendPropertyChanged("pa2");
				}
			}
		}
		
		/// <summary>
		/// First of 16 contact columns. The loaded value goes into _contact1 directly, and later
		/// assignments go through this setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_contact1", DbType="Bit NOT NULL")]
		public bool contact1
		{
			get
			{
				return this._contact1;
			}
			set
			{
				if ((this._contact1 != value))
				{
					this.SendPropertyChanging();
					this._contact1 = value;
					this.SendPropertyChanged("contact1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_contact2", DbType="Bit NOT NULL")]
		public bool contact2
		{
			get
			{
				return this._contact2;
			}
			set
			{
				if ((this._contact2 != value))
				{
					this.SendPropertyChanging();
					this._contact2 = value;
					this.SendPropertyChanged("contact2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_contact3", DbType="Bit NOT NULL")]
		public bool contact3
		{
			get
			{
				return this._contact3;
			}
			set
			{
				if ((this._contact3 != value))
				{
					this.SendPropertyChanging();
					this._contact3 = value;
					this.SendPropertyChanged("contact3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_contact4", DbType="Bit NOT NULL")]
		public bool contact4
		{
			get
			{
				return this._contact4;
			}
			set
			{
				if ((this._contact4 != value))
				{
					this.SendPropertyChanging();
					this._contact4 = value;
					this.SendPropertyChanged("contact4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_contact5", DbType="Bit NOT NULL")]
		public bool contact5
		{
			get
			{
				return this._contact5;
			}
			set
			{
				if ((this._contact5 != value))
				{
					this.SendPropertyChanging();
					this._contact5 = value;
					this.SendPropertyChanged("contact5");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_contact6", DbType="Bit NOT NULL")]
		public bool contact6
		{
			get
			{
				return this._contact6;
			}
			set
			{
				if ((this._contact6 != value))
				{
					this.SendPropertyChanging();
					this._contact6 = value;
					this.SendPropertyChanged("contact6");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_contact7", DbType="Bit NOT NULL")]
		public bool contact7
		{
			get
			{
				return this._contact7;
			}
			set
			{
				if ((this._contact7 != value))
				{
					this.SendPropertyChanging();
					this._contact7 = value;
					this.SendPropertyChanged("contact7");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_contact8", DbType="Bit NOT NULL")]
		public bool contact8
		{
			get
			{
				return this._contact8;
			}
			set
			{
				if ((this._contact8 != value))
				{
					this.SendPropertyChanging();
					this._contact8 = value;
					this.SendPropertyChanged("contact8");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_contact9", DbType="Bit NOT NULL")]
		public bool contact9
		{
			get
			{
				return this._contact9;
			}
			set
			{
				if ((this._contact9 != value))
				{
					this.SendPropertyChanging();
					this._contact9 = value;
					this.SendPropertyChanged("contact9");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_contact10", DbType="Bit NOT NULL")]
		public bool contact10
		{
			get
			{
				return this._contact10;
			}
			set
			{
				if ((this._contact10 != value))
				{
					this.SendPropertyChanging();
					this._contact10 = value;
					this.SendPropertyChanged("contact10");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_contact11", DbType="Bit NOT NULL")]
		public bool contact11
		{
			get
			{
				return this._contact11;
			}
			set
			{
				if ((this._contact11 != value))
				{
					this.SendPropertyChanging();
					this._contact11 = value;
					this.SendPropertyChanged("contact11");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_contact12", DbType="Bit NOT NULL")]
		public bool contact12
		{
			get
			{
				return this._contact12;
			}
			set
			{
				if ((this._contact12 != value))
				{
					this.SendPropertyChanging();
					this._contact12 = value;
					this.SendPropertyChanged("contact12");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_contact13", DbType="Bit NOT NULL")]
		public bool contact13
		{
			get
			{
				return this._contact13;
			}
			set
			{
				if ((this._contact13 != value))
				{
					this.SendPropertyChanging();
					this._contact13 = value;
					this.SendPropertyChanged("contact13");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_contact14", DbType="Bit NOT NULL")]
		public bool contact14
		{
			get
			{
				return this._contact14;
			}
			set
			{
				if ((this._contact14 != value))
				{
					this.SendPropertyChanging();
					this._contact14 = value;
					this.SendPropertyChanged("contact14");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_contact15", DbType="Bit NOT NULL")]
		public bool contact15
		{
			get
			{
				return this._contact15;
			}
			set
			{
				if ((this._contact15 != value))
				{
					this.SendPropertyChanging();
					this._contact15 = value;
					this.SendPropertyChanged("contact15");
				}
			}
		}
		
		/// <summary>
		/// Last contact column and last mapped member. A name built as "contact" + n is valid only
		/// for n from 1 to 16.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_contact16", DbType="Bit NOT NULL")]
		public bool contact16
		{
			get
			{
				return this._contact16;
			}
			set
			{
				if ((this._contact16 != value))
				{
					this.SendPropertyChanging();
					this._contact16 = value;
					this.SendPropertyChanged("contact16");
				}
			}
		}

		/// <summary>
		/// Raised before each real change with the shared empty-name arguments. A tracking
		/// DataContext listens here to learn the object is about to become dirty.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after each real change with the name of the property that changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Checks for subscribers and does nothing when there are none. Being protected virtual, a
		/// subclass can extend it for every column at once.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Reuses the static arguments, so this call allocates nothing per set.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called by every setter after the field write, with the string literal from that setter
		/// as the name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// New arguments are created per call, since each carries a different property
				// name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
