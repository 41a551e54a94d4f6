#pragma warning disable 1591

namespace ExportPI8
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.BlockingPaging")]
	public class BlockingPaging : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _pk;
		
		private string _system_name;
		
		private short _pag_no;
		
		private bool _grp1;
		
		private bool _grp2;
		
		private bool _grp3;
		
		private bool _grp4;
		
		private bool _grp5;
		
		private bool _grp6;
		
		private bool _grp7;
		
		private bool _grp8;
		
		private bool _grp9;
		
		private bool _grp10;
		
		private bool _grp11;
		
		private bool _grp12;
		
		private bool _grp13;
		
		private bool _grp14;
		
		private bool _grp15;
		
		private bool _grp16;
		
		private bool _grp17;
		
		private bool _grp18;
		
		private bool _grp19;
		
		private bool _grp20;
		
		private bool _grp21;
		
		private bool _grp22;
		
		private bool _grp23;
		
		private bool _grp24;
		
		private bool _grp25;
		
		private bool _grp26;
		
		private bool _grp27;
		
		private bool _grp28;
		
		private bool _grp29;
		
		private bool _grp30;
		
		private bool _grp31;
		
		public BlockingPaging()
		{
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp1", DbType="Bit NOT NULL")]
		public bool grp1
		{
			get
			{
				return this._grp1;
			}
			set
			{
				if ((this._grp1 != value))
				{
					this.SendPropertyChanging();
					this._grp1 = value;
					this.SendPropertyChanged("grp1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp2", DbType="Bit NOT NULL")]
		public bool grp2
		{
			get
			{
				return this._grp2;
			}
			set
			{
				if ((this._grp2 != value))
				{
					this.SendPropertyChanging();
					this._grp2 = value;
					this.SendPropertyChanged("grp2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp3", DbType="Bit NOT NULL")]
		public bool grp3
		{
			get
			{
				return this._grp3;
			}
			set
			{
				if ((this._grp3 != value))
				{
					this.SendPropertyChanging();
					this._grp3 = value;
					this.SendPropertyChanged("grp3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp4", DbType="Bit NOT NULL")]
		public bool grp4
		{
			get
			{
				return this._grp4;
			}
			set
			{
				if ((this._grp4 != value))
				{
					this.SendPropertyChanging();
					this._grp4 = value;
					this.SendPropertyChanged("grp4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp5", DbType="Bit NOT NULL")]
		public bool grp5
		{
			get
			{
				return this._grp5;
			}
			set
			{
				if ((this._grp5 != value))
				{
					this.SendPropertyChanging();
					this._grp5 = value;
					this.SendPropertyChanged("grp5");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp6", DbType="Bit NOT NULL")]
		public bool grp6
		{
			get
			{
				return this._grp6;
			}
			set
			{
				if ((this._grp6 != value))
				{
					this.SendPropertyChanging();
					this._grp6 = value;
					this.SendPropertyChanged("grp6");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp7", DbType="Bit NOT NULL")]
		public bool grp7
		{
			get
			{
				return this._grp7;
			}
			set
			{
				if ((this._grp7 != value))
				{
					this.SendPropertyChanging();
					this._grp7 = value;
					this.SendPropertyChanged("grp7");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp8", DbType="Bit NOT NULL")]
		public bool grp8
		{
			get
			{
				return this._grp8;
			}
			set
			{
				if ((this._grp8 != value))
				{
					this.SendPropertyChanging();
					this._grp8 = value;
					this.SendPropertyChanged("grp8");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp9", DbType="Bit NOT NULL")]
		public bool grp9
		{
			get
			{
				return this._grp9;
			}
			set
			{
				if ((this._grp9 != value))
				{
					this.SendPropertyChanging();
					this._grp9 = value;
					this.SendPropertyChanged("grp9");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp10", DbType="Bit NOT NULL")]
		public bool grp10
		{
			get
			{
				return this._grp10;
			}
			set
			{
				if ((this._grp10 != value))
				{
					this.SendPropertyChanging();
					this._grp10 = value;
					this.SendPropertyChanged("grp10");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp11", DbType="Bit NOT NULL")]
		public bool grp11
		{
			get
			{
				return this._grp11;
			}
			set
			{
				if ((this._grp11 != value))
				{
					this.SendPropertyChanging();
					this._grp11 = value;
					this.SendPropertyChanged("grp11");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp12", DbType="Bit NOT NULL")]
		public bool grp12
		{
			get
			{
				return this._grp12;
			}
			set
			{
				if ((this._grp12 != value))
				{
					this.SendPropertyChanging();
					this._grp12 = value;
					this.SendPropertyChanged("grp12");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp13", DbType="Bit NOT NULL")]
		public bool grp13
		{
			get
			{
				return this._grp13;
			}
			set
			{
				if ((this._grp13 != value))
				{
					this.SendPropertyChanging();
					this._grp13 = value;
					this.SendPropertyChanged("grp13");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp14", DbType="Bit NOT NULL")]
		public bool grp14
		{
			get
			{
				return this._grp14;
			}
			set
			{
				if ((this._grp14 != value))
				{
					this.SendPropertyChanging();
					this._grp14 = value;
					this.SendPropertyChanged("grp14");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp15", DbType="Bit NOT NULL")]
		public bool grp15
		{
			get
			{
				return this._grp15;
			}
			set
			{
				if ((this._grp15 != value))
				{
					this.SendPropertyChanging();
					this._grp15 = value;
					this.SendPropertyChanged("grp15");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp16", DbType="Bit NOT NULL")]
		public bool grp16
		{
			get
			{
				return this._grp16;
			}
			set
			{
				if ((this._grp16 != value))
				{
					this.SendPropertyChanging();
					this._grp16 = value;
					this.SendPropertyChanged("grp16");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp17", DbType="Bit NOT NULL")]
		public bool grp17
		{
			get
			{
				return this._grp17;
			}
			set
			{
				if ((this._grp17 != value))
				{
					this.SendPropertyChanging();
					this._grp17 = value;
					this.SendPropertyChanged("grp17");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp18", DbType="Bit NOT NULL")]
		public bool grp18
		{
			get
			{
				return this._grp18;
			}
			set
			{
				if ((this._grp18 != value))
				{
					this.SendPropertyChanging();
					this._grp18 = value;
					this.SendPropertyChanged("grp18");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp19", DbType="Bit NOT NULL")]
		public bool grp19
		{
			get
			{
				return this._grp19;
			}
			set
			{
				if ((this._grp19 != value))
				{
					this.SendPropertyChanging();
					this._grp19 = value;
					this.SendPropertyChanged("grp19");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp20", DbType="Bit NOT NULL")]
		public bool grp20
		{
			get
			{
				return this._grp20;
			}
			set
			{
				if ((this._grp20 != value))
				{
					this.SendPropertyChanging();
					this._grp20 = value;
					this.SendPropertyChanged("grp20");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp21", DbType="Bit NOT NULL")]
		public bool grp21
		{
			get
			{
				return this._grp21;
			}
			set
			{
				if ((this._grp21 != value))
				{
					this.SendPropertyChanging();
					this._grp21 = value;
					this.SendPropertyChanged("grp21");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp22", DbType="Bit NOT NULL")]
		public bool grp22
		{
			get
			{
				return this._grp22;
			}
			set
			{
				if ((this._grp22 != value))
				{
					this.SendPropertyChanging();
					this._grp22 = value;
					this.SendPropertyChanged("grp22");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp23", DbType="Bit NOT NULL")]
		public bool grp23
		{
			get
			{
				return this._grp23;
			}
			set
			{
				if ((this._grp23 != value))
				{
					this.SendPropertyChanging();
					this._grp23 = value;
					this.SendPropertyChanged("grp23");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp24", DbType="Bit NOT NULL")]
		public bool grp24
		{
			get
			{
				return this._grp24;
			}
			set
			{
				if ((this._grp24 != value))
				{
					this.SendPropertyChanging();
					this._grp24 = value;
					this.SendPropertyChanged("grp24");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp25", DbType="Bit NOT NULL")]
		public bool grp25
		{
			get
			{
				return this._grp25;
			}
			set
			{
				if ((this._grp25 != value))
				{
					this.SendPropertyChanging();
					this._grp25 = value;
					this.SendPropertyChanged("grp25");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp26", DbType="Bit NOT NULL")]
		public bool grp26
		{
			get
			{
				return this._grp26;
			}
			set
			{
				if ((this._grp26 != value))
				{
					this.SendPropertyChanging();
					this._grp26 = value;
					this.SendPropertyChanged("grp26");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp27", DbType="Bit NOT NULL")]
		public bool grp27
		{
			get
			{
				return this._grp27;
			}
			set
			{
				if ((this._grp27 != value))
				{
					this.SendPropertyChanging();
					this._grp27 = value;
					this.SendPropertyChanged("grp27");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp28", DbType="Bit NOT NULL")]
		public bool grp28
		{
			get
			{
				return this._grp28;
			}
			set
			{
				if ((this._grp28 != value))
				{
					this.SendPropertyChanging();
					this._grp28 = value;
					this.SendPropertyChanged("grp28");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp29", DbType="Bit NOT NULL")]
		public bool grp29
		{
			get
			{
				return this._grp29;
			}
			set
			{
				if ((this._grp29 != value))
				{
					this.SendPropertyChanging();
					this._grp29 = value;
					this.SendPropertyChanged("grp29");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp30", DbType="Bit NOT NULL")]
		public bool grp30
		{
			get
			{
				return this._grp30;
			}
			set
			{
				if ((this._grp30 != value))
				{
					this.SendPropertyChanging();
					this._grp30 = value;
					this.SendPropertyChanged("grp30");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grp31", DbType="Bit NOT NULL")]
		public bool grp31
		{
			get
			{
				return this._grp31;
			}
			set
			{
				if ((this._grp31 != value))
				{
					this.SendPropertyChanging();
					this._grp31 = value;
					this.SendPropertyChanged("grp31");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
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
