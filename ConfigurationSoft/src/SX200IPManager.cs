/*
 * Tracks SX200IP units in an unregistered pool and in eight numbered systems, with one manager
 * unit per system. Every list keys its units by EquipmentNumber. Add puts a unit into the pool,
 * with at most 64 units held in total. Register moves a pool unit into a system of at most eight,
 * and Unregister or Remove take it out again, promoting another unit when the manager leaves.
 * UpdateEquipmentNumber reloads numbers from the Equipment table and rebuilds every key, so
 * lookups by number match the new values only after it runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ConfigurationSoft
{
	public class SX200IPManager : ISX200IPManager
	{
		private SortedList<int, Systems.N8000.SX200IP> _unregistered;

		/// <summary>
		/// The outer key is a system id from 1 to 8; each inner list holds that system's units.
		/// </summary>
		private SortedList<int, SortedList<int, Systems.N8000.SX200IP>> _registered;

		/// <summary>
		/// Holds one manager per system id; a system with no registered units has no entry here.
		/// </summary>
		private SortedList<int, Systems.N8000.SX200IP> _managers;

		public ConfigDataSet DB { get; set; }

		public string SystemName { get; set; }

		public SX200IPManager()
		{
			_unregistered = new SortedList<int, Systems.N8000.SX200IP>();
			_registered = new SortedList<int, SortedList<int, Systems.N8000.SX200IP>>();
			_managers = new SortedList<int, Systems.N8000.SX200IP>();
			// Creating only ids 1 to 8 makes Register, GetRegistered and SetManager refuse any
			// other id.
			for (int i = 1; i <= 8; i++)
			{
				_registered.Add(i, new SortedList<int, Systems.N8000.SX200IP>());
			}
		}

		public void UpdateEquipmentNumber()
		{
			if (DB == null)
			{
				return;
			}
			// Collects every held unit so each equipment row can be matched against them.
			List<Systems.N8000.SX200IP> list = new List<Systems.N8000.SX200IP>();
			foreach (var unit in _unregistered.Values)
			{
				list.Add(unit);
			}
			foreach (var systemId in _registered.Keys)
			{
				foreach (var unit in _registered[systemId].Values)
				{
					list.Add(unit);
				}
			}
			// Doubling single quotes keeps the name a literal in the DataTable filter, and a null
			// name becomes empty.
			DataRow[] equipmentRows = DB.Equipment.Select("system_name = '" + (SystemName ?? string.Empty).Replace("'", "''") + "'");
			if (equipmentRows != null && equipmentRows.Count() > 0)
			{
				foreach (var dataRow in equipmentRows)
				{
					foreach (var unit in list)
					{
						// A matched unit is dropped so later rows skip it, and the break leaves
						// the loop before the changed list is enumerated again.
						if ((short)dataRow["id"] == unit.ID)
						{
							unit.EquipmentNumber = (short)dataRow["ex_id"];
							list.Remove(unit);
							break;
						}
					}
				}
			}
			// EquipmentNumber may have changed, so each list is emptied and refilled to rekey it;
			// two units with the same number would make Add throw.
			list.Clear();
			foreach (var unit in _unregistered.Values)
			{
				list.Add(unit);
			}
			_unregistered.Clear();
			foreach (var unit in list)
			{
				_unregistered.Add(unit.EquipmentNumber, unit);
			}
			foreach (var systemId in _registered.Keys)
			{
				list.Clear();
				foreach (var unit in _registered[systemId].Values)
				{
					list.Add(unit);
				}
				_registered[systemId].Clear();
				foreach (var unit in list)
				{
					_registered[systemId].Add(unit.EquipmentNumber, unit);
				}
			}
		}

		public void Clear()
		{
			foreach (var key in _registered.Keys)
			{
				_registered[key].Clear();
			}
			_unregistered.Clear();
			_managers.Clear();
		}

		public Systems.N8000.SX200IP GetManager(int systemId)
		{
			if (!_managers.Keys.Contains(systemId))
			{
				return null;
			}
			return _managers[systemId];
		}

		public SortedList<int, Systems.N8000.SX200IP> GetRegistered(int systemId)
		{
			if (!_registered.Keys.Contains(systemId))
			{
				return null;
			}
			return _registered[systemId];
		}

		public SortedList<int, Systems.N8000.SX200IP> GetUnregistered()
		{
			return _unregistered;
		}

		/// <summary>
		/// Builds a new list from the system's units plus the pool, for example 3 registered and 5
		/// pooled give 8 entries; an unknown id gives only the pool.
		/// </summary>
		public SortedList<int, Systems.N8000.SX200IP> GetAvailable(int systemId)
		{
			SortedList<int, Systems.N8000.SX200IP> sortedList = new SortedList<int, Systems.N8000.SX200IP>();
			if (_registered.Keys.Contains(systemId))
			{
				foreach (var item in _registered[systemId])
				{
					sortedList.Add(item.Value.EquipmentNumber, item.Value);
				}
			}
			foreach (var item in _unregistered)
			{
				sortedList.Add(item.Value.EquipmentNumber, item.Value);
			}
			return sortedList;
		}

		/// <summary>
		/// Searches by ID, first in the pool and then in the systems by ascending id, and returns
		/// null when nothing matches.
		/// </summary>
		public Systems.N8000.SX200IP GetFromID(int id)
		{
			foreach (var unit in _unregistered.Values)
			{
				if (unit.ID == id)
				{
					return unit;
				}
			}
			foreach (var systemId in _registered.Keys)
			{
				foreach (var unit in _registered[systemId].Values)
				{
					if (unit.ID == id)
					{
						return unit;
					}
				}
			}
			return null;
		}

		public bool Add(Systems.N8000.SX200IP sx200ip)
		{
			int unitCount = 0;
			foreach (var subsystem in _registered)
			{
				foreach (var unit in subsystem.Value)
				{
					unitCount++;
				}
			}
			unitCount += _unregistered.Count;
			// Counts the units in all systems and in the pool, so with eight full systems of eight
			// the unit is refused.
			if (unitCount < 64)
			{
				_unregistered.Add(sx200ip.EquipmentNumber, sx200ip);
				return true;
			}
			return false;
		}

		public void Remove(Systems.N8000.SX200IP sx200ip)
		{
			int systemId = 0;
			// A unit found in the pool is removed here and leaves systemId at 0, which skips the
			// system step.
			if (!_unregistered.Remove(sx200ip.EquipmentNumber))
			{
				foreach (var subsystem in _registered)
				{
					if (subsystem.Value.Keys.Contains(sx200ip.EquipmentNumber))
					{
						systemId = subsystem.Key;
						break;
					}
				}
			}
			if (systemId > 0)
			{
				_registered[systemId].Remove(sx200ip.EquipmentNumber);
				// Compares references; the first remaining entry, which has the lowest number,
				// becomes manager, and an emptied system is left without one.
				if (_managers[systemId] == sx200ip)
				{
					_managers.Remove(systemId);
					foreach (var remaining in _registered[systemId])
					{
						_managers.Add(systemId, remaining.Value);
						break;
					}
				}
			}
		}

		public bool Register(int systemId, Systems.N8000.SX200IP sx200ip)
		{
			if (!_registered.Keys.Contains(systemId))
			{
				return false;
			}
			// Only pool units can be registered, and a system already holding eight is refused.
			if (_unregistered.Keys.Contains(sx200ip.EquipmentNumber) && _registered[systemId].Count < 8)
			{
				_unregistered.Remove(sx200ip.EquipmentNumber);
				_registered[systemId].Add(sx200ip.EquipmentNumber, sx200ip);
				if (!_managers.Keys.Contains(systemId))
				{
					_managers.Add(systemId, sx200ip);
				}
				return true;
			}
			return false;
		}

		public void Unregister(Systems.N8000.SX200IP sx200ip)
		{
			// Does nothing when no system holds the unit's number.
			foreach (var item in _registered)
			{
				if (item.Value.Keys.Contains(sx200ip.EquipmentNumber))
				{
					item.Value.Remove(sx200ip.EquipmentNumber);
					_unregistered.Add(sx200ip.EquipmentNumber, sx200ip);
					if (_managers.Keys.Contains(item.Key) && _managers[item.Key] == sx200ip)
					{
						_managers.Remove(item.Key);
						foreach (var remaining in item.Value)
						{
							_managers.Add(item.Key, remaining.Value);
							break;
						}
					}
					break;
				}
			}
		}

		public bool SetManager(int systemId, Systems.N8000.SX200IP sx200ip)
		{
			if (!_registered.Keys.Contains(systemId))
			{
				return false;
			}
			// A manager must already be registered to that system.
			if (!_registered[systemId].Keys.Contains(sx200ip.EquipmentNumber))
			{
				return false;
			}
			_managers.Remove(systemId);
			_managers.Add(systemId, sx200ip);
			return true;
		}
	}
}
