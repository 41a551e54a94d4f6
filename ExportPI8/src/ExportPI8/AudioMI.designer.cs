#pragma warning disable 1591

namespace ExportPI8
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AudioMI")]
	public class AudioMI : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _id;
		
		private byte _ch;
		
		private string _pk;
		
		private string _audio_in_mode;
		
		private string _audio_out_mode;
		
		private short _pag_id;
		
		private string _line_attr;
		
		private string _line_start;
		
		private byte _input_level;
		
		private byte _output_level;
		
		private short _access;
		
		private byte _block_gr_no;
		
		private string _system_name;
		
    public AudioMI()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_line_attr", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string line_attr
		{
			get
			{
				return this._line_attr;
			}
			set
			{
				if ((this._line_attr != value))
				{
					this.SendPropertyChanging();
					this._line_attr = value;
					this.SendPropertyChanged("line_attr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_line_start", DbType="VarChar(24) NOT NULL", CanBeNull=false)]
		public string line_start
		{
			get
			{
				return this._line_start;
			}
			set
			{
				if ((this._line_start != value))
				{
					this.SendPropertyChanging();
					this._line_start = value;
					this.SendPropertyChanged("line_start");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_input_level", DbType="TinyInt NOT NULL")]
		public byte input_level
		{
			get
			{
				return this._input_level;
			}
			set
			{
				if ((this._input_level != value))
				{
					this.SendPropertyChanging();
					this._input_level = value;
					this.SendPropertyChanged("input_level");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_output_level", DbType="TinyInt NOT NULL")]
		public byte output_level
		{
			get
			{
				return this._output_level;
			}
			set
			{
				if ((this._output_level != value))
				{
					this.SendPropertyChanging();
					this._output_level = value;
					this.SendPropertyChanged("output_level");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_access", DbType="SmallInt NOT NULL")]
		public short access
		{
			get
			{
				return this._access;
			}
			set
			{
				if ((this._access != value))
				{
					this.SendPropertyChanging();
					this._access = value;
					this.SendPropertyChanged("access");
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
