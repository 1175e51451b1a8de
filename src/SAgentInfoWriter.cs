/*
 * Saves an SAgentInfo to a binary stream and reads it back, as card id, level and then three
 * sections, each starting with a count. ReadStream must read fields in exactly the order and
 * binary sizes that WriteStream writes them.
 */
using System.Collections.Generic;
using System.IO;

public static class SAgentInfoWriter
{
    public static void WriteStream(this SAgentInfo aInfo, BinaryWriter writer)
    {
        writer.Write(aInfo.cardID);
        writer.Write(aInfo.level);
        int _cnt = 0;
        if(aInfo.skillInfoMap != null)
        {
            _cnt = aInfo.skillInfoMap.Count;
        }
        // A null collection is written with a count of 0, the same as an empty one.
        writer.Write(_cnt);
        if(_cnt > 0)
        {
            foreach(KeyValuePair<int, SItemSkillInfo> pair in aInfo.skillInfoMap)
            {
                writer.Write(pair.Key);
                // Each skill entry stores only its key and skillID.
                writer.Write(pair.Value.skillID);
            }
        }

        _cnt = 0;
        if(aInfo.property != null)
        {
            _cnt = aInfo.property.Count;
        }
        writer.Write(_cnt);

        if(_cnt > 0)
        {
            foreach(SItemAttributeInfo pair in aInfo.property)
            {
                writer.Write(pair.attrID);
                // ReadStream reads these back as one byte and a four-byte unsigned integer, so
                // they must be written with those sizes to round-trip.
                writer.Write(pair.attrVal);
            }
        }

        _cnt = 0;
        if(aInfo.equipmentMap != null)
        {
            _cnt = aInfo.equipmentMap.Count;
        }
        writer.Write(_cnt);
        if(_cnt > 0)
        {
            foreach(KeyValuePair<int, SCardEquipInfo> pair in aInfo.equipmentMap)
            {
                writer.Write(pair.Key);
                writer.Write(pair.Value.equipID);
                writer.Write(pair.Value.equipLevel);
            }
        }
    }
    public static void ReadStream(this SAgentInfo aInfo, BinaryReader reader)
    {
        aInfo.cardID = reader.ReadInt32();
        aInfo.level = reader.ReadInt32();
        int _cnt = reader.ReadInt32();
        // With a count of 0, the collection is not assigned and keeps any value it had before.
        if (_cnt > 0)
        {
            aInfo.skillInfoMap = new ItemSkillInfoMap();
            for(int i=0; i<_cnt; i++)
            {
                int _key = reader.ReadInt32();
                SItemSkillInfo skillInfo = new SItemSkillInfo();
                skillInfo.skillID = reader.ReadInt32();
                // The indexer is used, so a repeated key keeps the later entry.
                aInfo.skillInfoMap[_key] = skillInfo;
            }
        }

        _cnt = reader.ReadInt32();

        if(_cnt > 0)
        {
            aInfo.property = new vectorSItemAttributeInfos();
            for (int i = 0; i < _cnt; i++)
            {
                SItemAttributeInfo _attr = new SItemAttributeInfo();
                _attr.attrID = reader.ReadByte();
                _attr.attrVal = reader.ReadUInt32();
                aInfo.property.Add(_attr);
            }
        }

        _cnt = reader.ReadInt32();
        if(_cnt > 0)
        {
            aInfo.equipmentMap = new CardEquipMap();
            for(int i=0; i<_cnt; i++)
            {
                int _key = reader.ReadInt32();
                SCardEquipInfo _info = new SCardEquipInfo();
                _info.equipID = reader.ReadInt32();
                _info.equipLevel = reader.ReadInt32();
                // Add is used here, unlike the skill map's indexer.
                aInfo.equipmentMap.Add(_key, _info);
            }
        }
    }
}
