/*
 * Maps one row of the dbo.SamplingAdjust table to an object that LINQ to SQL can load, track and
 * write back. Each column has a private backing field, named in the Storage of its Column
 * attribute, and a public property. When rows are materialized, LINQ to SQL writes values straight
 * into those fields. Code that assigns a property instead goes through a setter that compares the
 * value, calls SendPropertyChanging, stores it, then calls SendPropertyChanged with the property
 * name. A tracking DataContext relies on that sequence to learn which objects to update on
 * SubmitChanges. The columns are sixteen numbered dest_ip and dest_port pairs plus a few single
 * columns, keyed by pk.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace ExportPI8
{
    /// <summary>
    /// The Table attribute binds the class to dbo.SamplingAdjust, and that schema-qualified name
    /// goes into the generated SQL as written, so moving or renaming the table means changing this
    /// string.
    /// </summary>
    [System.Data.Linq.Mapping.Table(Name = "dbo.SamplingAdjust")]
    public class SamplingAdjust : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// A single static args instance serves every PropertyChanging notification from every
        /// setter, so raising it allocates nothing; unlike PropertyChanged, it carries no column
        /// name, so handlers cannot tell from it which property is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Starts null after construction even though the column is NOT NULL, so system_name has to
        /// be assigned before the object is inserted.
        /// </summary>
        private string _system_name;

        /// <summary>
        /// Holds id, a SmallInt column mapped to short; it is not the primary key, so this mapping
        /// does not stop two rows from sharing an id.
        /// </summary>
        private short _id;

        /// <summary>
        /// Backing field of pk, the only member marked IsPrimaryKey; LINQ to SQL uses it to find
        /// the row in updates and deletes and to match loaded rows with objects it already tracks.
        /// </summary>
        private string _pk;

        /// <summary>
        /// Backing field of syn_mode, the only VarChar(MAX) column declared NOT NULL; the other
        /// MAX-length text columns accept null.
        /// </summary>
        private string _syn_mode;

        /// <summary>
        /// First of sixteen nullable text fields for the columns syn1_dest_ip through
        /// syn16_dest_ip; a field left null is written as a database NULL.
        /// </summary>
        private string _syn1_dest_ip;

        private string _syn2_dest_ip;

        private string _syn3_dest_ip;

        private string _syn4_dest_ip;

        private string _syn5_dest_ip;

        private string _syn6_dest_ip;

        private string _syn7_dest_ip;

        private string _syn8_dest_ip;

        private string _syn9_dest_ip;

        private string _syn10_dest_ip;

        private string _syn11_dest_ip;

        private string _syn12_dest_ip;

        private string _syn13_dest_ip;

        private string _syn14_dest_ip;

        private string _syn15_dest_ip;

        private string _syn16_dest_ip;

        /// <summary>
        /// First of sixteen int fields that share their numbers with the dest_ip fields; being
        /// value types they default to 0 and can never be null, so an unassigned slot is stored as
        /// 0 rather than NULL.
        /// </summary>
        private int _syn1_dest_port;

        private int _syn2_dest_port;

        private int _syn3_dest_port;

        private int _syn4_dest_port;

        private int _syn5_dest_port;

        private int _syn6_dest_port;

        private int _syn7_dest_port;

        private int _syn8_dest_port;

        private int _syn9_dest_port;

        private int _syn10_dest_port;

        private int _syn11_dest_port;

        private int _syn12_dest_port;

        private int _syn13_dest_port;

        private int _syn14_dest_port;

        private int _syn15_dest_port;

        private int _syn16_dest_port;

        /// <summary>
        /// Backing field of syn_source, a nullable VarChar(MAX) column that stands apart from the
        /// numbered pairs.
        /// </summary>
        private string _syn_source;

        /// <summary>
        /// Backing field of syn_multi, also nullable VarChar(MAX); like every field here, LINQ to
        /// SQL fills it directly through the Storage mapping, so loading a row raises no events.
        /// </summary>
        private string _syn_multi;

        /// <summary>
        /// LINQ to SQL needs this parameterless constructor to create an instance before filling it
        /// from a row; the constructor sets nothing, so a new object has null strings and zero
        /// numbers until they are assigned.
        /// </summary>
        public SamplingAdjust()
        {
        }

        /// <summary>
        /// VarChar(16) limits the database column, not this property: a longer string is accepted
        /// here and is only rejected once it reaches the database.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_system_name", DbType = "VarChar(16) NOT NULL", CanBeNull = false)]
        public string system_name
        {
            get
            {
                return this._system_name;
            }
            set
            {
                // The string != operator compares contents, so assigning equal text, such as the
                // value loaded earlier, raises no events and leaves the object unchanged as far as
                // the change tracker is concerned.
                if ((this._system_name != value))
                {
                    // Changing is raised before the field is overwritten so that a tracking
                    // DataContext can copy the current values as originals; reversing the order
                    // would record the new value as the original, and the update could then be
                    // missed.
                    this.SendPropertyChanging();
                    this._system_name = value;
                    // The string passed must match the property name exactly, because listeners
                    // such as data binding look the property up by that name.
                    this.SendPropertyChanged("system_name");
                }
            }
        }

        /// <summary>
        /// A short matches SmallInt, so valid values run from -32768 to 32767, and a wider integer
        /// needs an explicit cast before it can be assigned.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_id", DbType = "SmallInt NOT NULL")]
        public short id
        {
            get
            {
                return this._id;
            }
            set
            {
                // Compared as numbers: assigning 5 when the field already holds 5 returns without
                // any notification.
                if ((this._id != value))
                {
                    this.SendPropertyChanging();
                    this._id = value;
                    this.SendPropertyChanged("id");
                }
            }
        }

        /// <summary>
        /// IsPrimaryKey makes pk the identity of the row, and VarChar(24) allows at most 24
        /// characters. Because LINQ to SQL keys tracked objects by this member, pk is meant to be
        /// set before the object is inserted or attached.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pk", DbType = "VarChar(24) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
        public string pk
        {
            get
            {
                return this._pk;
            }
            set
            {
                // The same content comparison as the other setters, so reassigning the key it
                // already holds does not count as a key change.
                if ((this._pk != value))
                {
                    this.SendPropertyChanging();
                    this._pk = value;
                    this.SendPropertyChanged("pk");
                }
            }
        }

        /// <summary>
        /// CanBeNull = false tells LINQ to SQL that the column refuses null, but this class never
        /// checks: a null assigned here is stored in the field and raises the usual events.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn_mode", DbType = "VarChar(MAX) NOT NULL", CanBeNull = false)]
        public string syn_mode
        {
            get
            {
                return this._syn_mode;
            }
            set
            {
                if ((this._syn_mode != value))
                {
                    this.SendPropertyChanging();
                    this._syn_mode = value;
                    this.SendPropertyChanged("syn_mode");
                }
            }
        }

        /// <summary>
        /// With no CanBeNull setting, this string column is treated as nullable, so a row holding
        /// NULL in syn1_dest_ip leaves the field null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn1_dest_ip", DbType = "VarChar(MAX)")]
        public string syn1_dest_ip
        {
            get
            {
                return this._syn1_dest_ip;
            }
            set
            {
                // Assigning null over null counts as unchanged, while going from null to any text,
                // or from text to null, counts as a change and is tracked.
                if ((this._syn1_dest_ip != value))
                {
                    this.SendPropertyChanging();
                    this._syn1_dest_ip = value;
                    this.SendPropertyChanged("syn1_dest_ip");
                }
            }
        }

        /// <summary>
        /// The same pattern as syn1_dest_ip. The numbered properties differ only in the field,
        /// column and name they use, so all three must carry the same number or notifications will
        /// name a different property than the one that changed.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn2_dest_ip", DbType = "VarChar(MAX)")]
        public string syn2_dest_ip
        {
            get
            {
                return this._syn2_dest_ip;
            }
            set
            {
                if ((this._syn2_dest_ip != value))
                {
                    this.SendPropertyChanging();
                    this._syn2_dest_ip = value;
                    this.SendPropertyChanged("syn2_dest_ip");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn3_dest_ip", DbType = "VarChar(MAX)")]
        public string syn3_dest_ip
        {
            get
            {
                return this._syn3_dest_ip;
            }
            set
            {
                if ((this._syn3_dest_ip != value))
                {
                    this.SendPropertyChanging();
                    this._syn3_dest_ip = value;
                    this.SendPropertyChanged("syn3_dest_ip");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn4_dest_ip", DbType = "VarChar(MAX)")]
        public string syn4_dest_ip
        {
            get
            {
                return this._syn4_dest_ip;
            }
            set
            {
                if ((this._syn4_dest_ip != value))
                {
                    this.SendPropertyChanging();
                    this._syn4_dest_ip = value;
                    this.SendPropertyChanged("syn4_dest_ip");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn5_dest_ip", DbType = "VarChar(MAX)")]
        public string syn5_dest_ip
        {
            get
            {
                return this._syn5_dest_ip;
            }
            set
            {
                if ((this._syn5_dest_ip != value))
                {
                    this.SendPropertyChanging();
                    this._syn5_dest_ip = value;
                    this.SendPropertyChanged("syn5_dest_ip");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn6_dest_ip", DbType = "VarChar(MAX)")]
        public string syn6_dest_ip
        {
            get
            {
                return this._syn6_dest_ip;
            }
            set
            {
                if ((this._syn6_dest_ip != value))
                {
                    this.SendPropertyChanging();
                    this._syn6_dest_ip = value;
                    this.SendPropertyChanged("syn6_dest_ip");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn7_dest_ip", DbType = "VarChar(MAX)")]
        public string syn7_dest_ip
        {
            get
            {
                return this._syn7_dest_ip;
            }
            set
            {
                if ((this._syn7_dest_ip != value))
                {
                    this.SendPropertyChanging();
                    this._syn7_dest_ip = value;
                    this.SendPropertyChanged("syn7_dest_ip");
                }
            }
        }

        /// <summary>
        /// Nothing in the code ties syn8_dest_ip to syn8_dest_port; the pairing rests only on the
        /// shared number in their names.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn8_dest_ip", DbType = "VarChar(MAX)")]
        public string syn8_dest_ip
        {
            get
            {
                return this._syn8_dest_ip;
            }
            set
            {
                if ((this._syn8_dest_ip != value))
                {
                    this.SendPropertyChanging();
                    this._syn8_dest_ip = value;
                    this.SendPropertyChanged("syn8_dest_ip");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn9_dest_ip", DbType = "VarChar(MAX)")]
        public string syn9_dest_ip
        {
            get
            {
                return this._syn9_dest_ip;
            }
            set
            {
                if ((this._syn9_dest_ip != value))
                {
                    this.SendPropertyChanging();
                    this._syn9_dest_ip = value;
                    this.SendPropertyChanged("syn9_dest_ip");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn10_dest_ip", DbType = "VarChar(MAX)")]
        public string syn10_dest_ip
        {
            get
            {
                return this._syn10_dest_ip;
            }
            set
            {
                if ((this._syn10_dest_ip != value))
                {
                    this.SendPropertyChanging();
                    this._syn10_dest_ip = value;
                    this.SendPropertyChanged("syn10_dest_ip");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn11_dest_ip", DbType = "VarChar(MAX)")]
        public string syn11_dest_ip
        {
            get
            {
                return this._syn11_dest_ip;
            }
            set
            {
                if ((this._syn11_dest_ip != value))
                {
                    this.SendPropertyChanging();
                    this._syn11_dest_ip = value;
                    this.SendPropertyChanged("syn11_dest_ip");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn12_dest_ip", DbType = "VarChar(MAX)")]
        public string syn12_dest_ip
        {
            get
            {
                return this._syn12_dest_ip;
            }
            set
            {
                if ((this._syn12_dest_ip != value))
                {
                    this.SendPropertyChanging();
                    this._syn12_dest_ip = value;
                    this.SendPropertyChanged("syn12_dest_ip");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn13_dest_ip", DbType = "VarChar(MAX)")]
        public string syn13_dest_ip
        {
            get
            {
                return this._syn13_dest_ip;
            }
            set
            {
                if ((this._syn13_dest_ip != value))
                {
                    this.SendPropertyChanging();
                    this._syn13_dest_ip = value;
                    this.SendPropertyChanged("syn13_dest_ip");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn14_dest_ip", DbType = "VarChar(MAX)")]
        public string syn14_dest_ip
        {
            get
            {
                return this._syn14_dest_ip;
            }
            set
            {
                if ((this._syn14_dest_ip != value))
                {
                    this.SendPropertyChanging();
                    this._syn14_dest_ip = value;
                    this.SendPropertyChanged("syn14_dest_ip");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn15_dest_ip", DbType = "VarChar(MAX)")]
        public string syn15_dest_ip
        {
            get
            {
                return this._syn15_dest_ip;
            }
            set
            {
                if ((this._syn15_dest_ip != value))
                {
                    this.SendPropertyChanging();
                    this._syn15_dest_ip = value;
                    this.SendPropertyChanged("syn15_dest_ip");
                }
            }
        }

        /// <summary>
        /// The last address column. Sixteen slots are fixed by the table, so adding another takes a
        /// new column, field and property together.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn16_dest_ip", DbType = "VarChar(MAX)")]
        public string syn16_dest_ip
        {
            get
            {
                return this._syn16_dest_ip;
            }
            set
            {
                if ((this._syn16_dest_ip != value))
                {
                    this.SendPropertyChanging();
                    this._syn16_dest_ip = value;
                    this.SendPropertyChanged("syn16_dest_ip");
                }
            }
        }

        /// <summary>
        /// The int type already rules out null for this NOT NULL column, and the property accepts
        /// any int, including negative numbers or values above 65535, because no range is checked.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn1_dest_port", DbType = "Int NOT NULL")]
        public int syn1_dest_port
        {
            get
            {
                return this._syn1_dest_port;
            }
            set
            {
                // Compared as ints, so writing the same port again raises nothing and does not
                // mark the object as modified.
                if ((this._syn1_dest_port != value))
                {
                    this.SendPropertyChanging();
                    this._syn1_dest_port = value;
                    this.SendPropertyChanged("syn1_dest_port");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn2_dest_port", DbType = "Int NOT NULL")]
        public int syn2_dest_port
        {
            get
            {
                return this._syn2_dest_port;
            }
            set
            {
                if ((this._syn2_dest_port != value))
                {
                    this.SendPropertyChanging();
                    this._syn2_dest_port = value;
                    this.SendPropertyChanged("syn2_dest_port");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn3_dest_port", DbType = "Int NOT NULL")]
        public int syn3_dest_port
        {
            get
            {
                return this._syn3_dest_port;
            }
            set
            {
                if ((this._syn3_dest_port != value))
                {
                    this.SendPropertyChanging();
                    this._syn3_dest_port = value;
                    this.SendPropertyChanged("syn3_dest_port");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn4_dest_port", DbType = "Int NOT NULL")]
        public int syn4_dest_port
        {
            get
            {
                return this._syn4_dest_port;
            }
            set
            {
                if ((this._syn4_dest_port != value))
                {
                    this.SendPropertyChanging();
                    this._syn4_dest_port = value;
                    this.SendPropertyChanged("syn4_dest_port");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn5_dest_port", DbType = "Int NOT NULL")]
        public int syn5_dest_port
        {
            get
            {
                return this._syn5_dest_port;
            }
            set
            {
                if ((this._syn5_dest_port != value))
                {
                    this.SendPropertyChanging();
                    this._syn5_dest_port = value;
                    this.SendPropertyChanged("syn5_dest_port");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn6_dest_port", DbType = "Int NOT NULL")]
        public int syn6_dest_port
        {
            get
            {
                return this._syn6_dest_port;
            }
            set
            {
                if ((this._syn6_dest_port != value))
                {
                    this.SendPropertyChanging();
                    this._syn6_dest_port = value;
                    this.SendPropertyChanged("syn6_dest_port");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn7_dest_port", DbType = "Int NOT NULL")]
        public int syn7_dest_port
        {
            get
            {
                return this._syn7_dest_port;
            }
            set
            {
                if ((this._syn7_dest_port != value))
                {
                    this.SendPropertyChanging();
                    this._syn7_dest_port = value;
                    this.SendPropertyChanged("syn7_dest_port");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn8_dest_port", DbType = "Int NOT NULL")]
        public int syn8_dest_port
        {
            get
            {
                return this._syn8_dest_port;
            }
            set
            {
                if ((this._syn8_dest_port != value))
                {
                    this.SendPropertyChanging();
                    this._syn8_dest_port = value;
                    this.SendPropertyChanged("syn8_dest_port");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn9_dest_port", DbType = "Int NOT NULL")]
        public int syn9_dest_port
        {
            get
            {
                return this._syn9_dest_port;
            }
            set
            {
                if ((this._syn9_dest_port != value))
                {
                    this.SendPropertyChanging();
                    this._syn9_dest_port = value;
                    this.SendPropertyChanged("syn9_dest_port");
                }
            }
        }

        /// <summary>
        /// No column sets UpdateCheck and the class has no version member, so under LINQ to SQL's
        /// default the original column values are used in the concurrency check when the row is
        /// updated.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn10_dest_port", DbType = "Int NOT NULL")]
        public int syn10_dest_port
        {
            get
            {
                return this._syn10_dest_port;
            }
            set
            {
                if ((this._syn10_dest_port != value))
                {
                    this.SendPropertyChanging();
                    this._syn10_dest_port = value;
                    this.SendPropertyChanged("syn10_dest_port");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn11_dest_port", DbType = "Int NOT NULL")]
        public int syn11_dest_port
        {
            get
            {
                return this._syn11_dest_port;
            }
            set
            {
                if ((this._syn11_dest_port != value))
                {
                    this.SendPropertyChanging();
                    this._syn11_dest_port = value;
                    this.SendPropertyChanged("syn11_dest_port");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn12_dest_port", DbType = "Int NOT NULL")]
        public int syn12_dest_port
        {
            get
            {
                return this._syn12_dest_port;
            }
            set
            {
                if ((this._syn12_dest_port != value))
                {
                    this.SendPropertyChanging();
                    this._syn12_dest_port = value;
                    this.SendPropertyChanged("syn12_dest_port");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn13_dest_port", DbType = "Int NOT NULL")]
        public int syn13_dest_port
        {
            get
            {
                return this._syn13_dest_port;
            }
            set
            {
                if ((this._syn13_dest_port != value))
                {
                    this.SendPropertyChanging();
                    this._syn13_dest_port = value;
                    this.SendPropertyChanged("syn13_dest_port");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn14_dest_port", DbType = "Int NOT NULL")]
        public int syn14_dest_port
        {
            get
            {
                return this._syn14_dest_port;
            }
            set
            {
                if ((this._syn14_dest_port != value))
                {
                    this.SendPropertyChanging();
                    this._syn14_dest_port = value;
                    this.SendPropertyChanged("syn14_dest_port");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn15_dest_port", DbType = "Int NOT NULL")]
        public int syn15_dest_port
        {
            get
            {
                return this._syn15_dest_port;
            }
            set
            {
                if ((this._syn15_dest_port != value))
                {
                    this.SendPropertyChanging();
                    this._syn15_dest_port = value;
                    this.SendPropertyChanged("syn15_dest_port");
                }
            }
        }

        /// <summary>
        /// The last port column. Like the others, it is included in an update only when its current
        /// value differs from the original copy the tracker took.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn16_dest_port", DbType = "Int NOT NULL")]
        public int syn16_dest_port
        {
            get
            {
                return this._syn16_dest_port;
            }
            set
            {
                if ((this._syn16_dest_port != value))
                {
                    this.SendPropertyChanging();
                    this._syn16_dest_port = value;
                    this.SendPropertyChanged("syn16_dest_port");
                }
            }
        }

        /// <summary>
        /// Independent of the numbered pairs; a change to this property alone is enough for the
        /// object to be updated at the next SubmitChanges.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn_source", DbType = "VarChar(MAX)")]
        public string syn_source
        {
            get
            {
                return this._syn_source;
            }
            set
            {
                if ((this._syn_source != value))
                {
                    this.SendPropertyChanging();
                    this._syn_source = value;
                    this.SendPropertyChanged("syn_source");
                }
            }
        }

        /// <summary>
        /// Nullable like syn_source, and updated by the same compare, notify, store and notify
        /// sequence as every other setter.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_syn_multi", DbType = "VarChar(MAX)")]
        public string syn_multi
        {
            get
            {
                return this._syn_multi;
            }
            set
            {
                if ((this._syn_multi != value))
                {
                    this.SendPropertyChanging();
                    this._syn_multi = value;
                    this.SendPropertyChanged("syn_multi");
                }
            }
        }

        /// <summary>
        /// Raised by SendPropertyChanging before any field changes; a tracking DataContext
        /// subscribes to it so it can save the original values the first time the object is
        /// modified.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Raised after a field holds its new value, and carries the property name; a setter that
        /// sees an equal value raises nothing.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every setter calls this with the shared static args. Because it is protected virtual, a
        /// subclass may override it, but an override that does not raise the event leaves a
        /// tracking context unaware of changes.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // When no handler is attached, as with an object that was never attached to a context
            // or bound to a view, nothing is raised and the setter only stores the value.
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Unlike the changing side, this creates new args on every call because each notification
        /// carries its own property name.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                // Handlers run synchronously inside the setter, so an exception thrown by one of
                // them escapes from the property assignment after the field already holds the new
                // value.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
