/*
 * Records and replays battles as a binary log: a setup header followed by player inputs, each
 * tagged with its frame id. To record, call CreateNewReplay to open the in-memory streams, then a
 * Create*Game method to write the header; the record* methods append inputs while the game runs.
 * SaveFile writes header plus inputs, and GetReplayServerBase64 writes inputs behind a short
 * prefix. For playback, ReadReplay rebuilds the battle and fills replayMap, and Apply feeds each
 * frame's inputs back into MainGame. The recording and playing flags pick which side is active.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using LogicModule;
using System.IO.Compression;

namespace LogicModule
{
    public class ReplayManager {
        /// <summary>
        /// Each value is stored as a single byte in every frame record, so the order of these
        /// members is part of the data format.
        /// </summary>
        public enum eContrlType
        {
            TurnAI,
            ActionTarget,
            UseSkill,
            UseSkillTarget,
            UseSkillPosition,//choice Empty Position
            UseItem,
            SpecialAttack,
            AutoFinish,
        }
        /// <summary>
        /// One decoded input. AgentID, intValue1 and intValue2 mean different things for each
        /// cType, and param holds target ids only for UseSkillTarget.
        /// </summary>
        public class Frame
        {
            public uint id;
            public int AgentID;
			public int intValue1 = -1;
			public int intValue2 = -1;
			public eContrlType cType;
			public int[] param;
        }
        /// <summary>
        /// Frames are grouped by frame id in the order they were read or recorded, so several
        /// inputs on one frame replay in sequence.
        /// </summary>
        private Dictionary<uint, List<Frame>> replayMap = new Dictionary<uint, List<Frame>>();
        /// <summary>
        /// recording gates every record* call and makes readFrame return null; playing gates Apply.
        /// </summary>
        private bool recording = false;
        private bool playing = false;
        private MainGame game;

        /// <summary>
        /// Holds the input records appended by the record* methods.
        /// </summary>
        private Stream replayStream;
        private BinaryWriter replayWriter;

        /// <summary>
        /// Holds the setup header written by InitReplayStream and the Create*Game methods, kept
        /// separate so SaveFile can place it in front of the inputs.
        /// </summary>
        private Stream headerStream;
        private BinaryWriter headerWriter;

        /// <summary>
        /// Counts the UseItem records parsed by ReadReplay. Apply uses up one per UseItem frame and
        /// never takes it below zero.
        /// </summary>
        public int reviveTime;

        public ReplayManager(MainGame _game) {
            game = _game;
        }
        //rawData is the uncompressed data.
        //Returns byte[] - compressed data.
		public static byte[] Compress(byte[] rawData)
		{
		    MemoryStream ms = new MemoryStream();
		    // The third argument keeps ms open after the gzip stream closes. Close has to run
		    // before ToArray so the gzip trailer is flushed into ms.
		    GZipStream compressedzipStream = new GZipStream(ms, CompressionMode.Compress, true);
		
		    compressedzipStream.Write(rawData, 0, rawData.Length);
		    compressedzipStream.Close();
		    return ms.ToArray();
		}

		public static byte[] Decompress(byte[] zippedData)
		{
		    MemoryStream compressedzipStream = new MemoryStream(zippedData);
		    GZipStream zipStream = new GZipStream(compressedzipStream, CompressionMode.Decompress);
		    MemoryStream unzippedStream = new MemoryStream();
		    // The output length is unknown up front, so data is pulled in 1024-byte blocks until
		    // Read returns 0.
		    byte[] block = new byte[1024];
		    while (true)
		    {
		        int bytesRead = zipStream.Read(block, 0, block.Length);
		        if (bytesRead <= 0)
		            break;
		        else
		            unzippedStream.Write(block, 0, bytesRead);
		    }
		    zipStream.Close();
		    return unzippedStream.ToArray();
		}

        public string GetReplayServerBase64()
        {
            Stream newReplayStream = new MemoryStream();
            BinaryWriter newReplaywriter = new BinaryWriter(newReplayStream);

            // Writes the same first three fields as InitReplayStream, but the style field is 0, so
            // ReadReplay skips the setup branch and goes straight to parsing inputs.
            newReplaywriter.Write(CRC32.mergeCRC32(0, DataManager.Instance.GameDataHash));
            newReplaywriter.Write(game.rndSeed);
            newReplaywriter.Write(0);

            // Copies every input recorded so far; the header stream is not included.
            replayStream.Seek(0, SeekOrigin.Begin);
            byte[] replayByte = new byte[replayStream.Length];

            int length = replayStream.Read(replayByte, 0, (int)replayStream.Length);

            newReplaywriter.Write(replayByte);
            newReplayStream.Seek(0, SeekOrigin.Begin);
            replayByte = new byte[newReplayStream.Length];
            length = newReplayStream.Read(replayByte, 0, (int)newReplayStream.Length);
            return Convert.ToBase64String(replayByte);
        }

        public bool LoadReplayByBase64(string _base64)
        {
            return ReadReplay(Convert.FromBase64String(_base64));
        }

        public bool LoadFile(string path)
        {
            FileStream filestream = new FileStream(path, FileMode.Open);
            if (filestream != null)
            {


                byte[] buff = new byte[filestream.Length];
                filestream.Read(buff, 0, (int)filestream.Length);

                filestream.Close();

                return ReadReplay(buff);
            }

            return false;
        }

        public bool SaveFile(string path)
        {
            FileStream filestream = new FileStream(path, FileMode.Create);
            if (filestream != null)
            {
                // Writes the header bytes first and the input bytes after them, which is the
                // layout ReadReplay expects when the style field is 1.
                headerStream.Seek(0, SeekOrigin.Begin);

                byte[] buff = new byte[headerStream.Length];
                int length = headerStream.Read(buff, 0, (int)headerStream.Length);

                filestream.Write(buff, 0, buff.Length);


                replayStream.Seek(0, SeekOrigin.Begin);
                buff = new byte[replayStream.Length];
                length = replayStream.Read(buff, 0, (int)replayStream.Length);

                filestream.Write(buff, 0, buff.Length);
                filestream.Close();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Must run before any Create*Game or record* call, since those write to these streams. It
        /// also switches playback off.
        /// </summary>
        public void CreateNewReplay() {
            headerStream = new MemoryStream(); 
            headerWriter = new BinaryWriter(headerStream);
            replayStream = new MemoryStream();
            replayWriter = new BinaryWriter(replayStream);
            recording = true;
            playing = false;
        }

        /// <summary>
        /// Header layout: data hash, random seed, style field 1, game type byte, card count and
        /// cards, one int per elementPower entry, then parameter count and key/value pairs. No
        /// elementPower count is written, so the reader needs an array of the same length. Unlike
        /// the Create*Game methods, this method does not check recording.
        /// </summary>
        public void InitReplayStream(System.Collections.ArrayList playerCards, mapIntInt param)
        {

            headerWriter.Write(CRC32.mergeCRC32(0, DataManager.Instance.GameDataHash));
            headerWriter.Write(game.rndSeed);
            headerWriter.Write(1);
            headerWriter.Write((byte)game.gameType);
            
            headerWriter.Write(playerCards.Count);

            foreach (SAgentInfo card in playerCards)
            {
                SAgentInfoWriter.WriteStream(card, headerWriter);
            }

            for (int i = 0; i < game.elementPower.Length; ++i)
            {
                headerWriter.Write(game.elementPower[i]);
            }

            headerWriter.Write(param.Count);

            foreach (var i in param)
            {
                headerWriter.Write(i.Key);
                headerWriter.Write(i.Value);
            }
        }

        /// <summary>
        /// Writes the shared header, then the boss-specific tail. When not recording, it returns
        /// without writing anything.
        /// </summary>
        public void CreateBossGame(System.Collections.ArrayList playerCards, SAgentInfo friendCard, int _BossCardID, long BossHealth, int BossEnhance, mapIntInt param) 
        {

            if (!recording)
                return;


            InitReplayStream(playerCards, param);
            
            // A bool flag comes before the friend card. A null card, or one with cardID 0, is
            // written as absent.
            if (friendCard != null && friendCard.cardID != 0)
            {
                headerWriter.Write(true);
                SAgentInfoWriter.WriteStream(friendCard, headerWriter);
            }
            else
            {
                headerWriter.Write(false);
            }

            headerWriter.Write(_BossCardID);
            headerWriter.Write(BossHealth);
            // BossEnhance is stored as an int and divided by 100 when read back, so 150 returns as
            // 1.5.
            headerWriter.Write(BossEnhance);
        }

        public void CreatePvEGame(System.Collections.ArrayList playerCards, SAgentInfo friendCard, int mapID, mapIntInt param) 
        {

            if (!recording)
                return;

            InitReplayStream(playerCards, param);

            if (friendCard != null && friendCard.cardID != 0)
            {
                headerWriter.Write(true);
                SAgentInfoWriter.WriteStream(friendCard, headerWriter);
            }
            else
            {
                headerWriter.Write(false);
            }

            headerWriter.Write(mapID);
        }

        public void CreatePvPGame(System.Collections.ArrayList playerCards, System.Collections.ArrayList OpponentItems, mapIntInt oppBuff, mapIntInt param) 
        {

            if (!recording)
                return;

            InitReplayStream(playerCards, param);
            // PvP tail: opponent count and cards, then opponent buff count and key/value pairs.
            headerWriter.Write(OpponentItems.Count);

            foreach (SAgentInfo _info in OpponentItems)
            {
                SAgentInfoWriter.WriteStream(_info, headerWriter);
            }

            headerWriter.Write(oppBuff.Count);

            foreach (var i in oppBuff)
            {
                headerWriter.Write(i.Key);
                headerWriter.Write(i.Value);
            }
        }

        /// <summary>
        /// Adds an input received at run time straight into replayMap without serializing it. Only
        /// UseSkill fills in details: par[0] must be a boxed int agent id, and the skill id is
        /// stored as 0. Setting playing lets Apply act on the input.
        /// </summary>
        public void RecordOnlineAction(eContrlType type, int frameID, params object[] par)
        {
            Frame _frame = new Frame();
            _frame.id = (uint)frameID;
            _frame.cType = type;

            switch ((ReplayManager.eContrlType)_frame.cType)
            {
                case ReplayManager.eContrlType.UseSkill:
                    {
                        _frame.AgentID = (int)par[0];
                        _frame.intValue1 = 0;
                        break;
                    }
            }

            if (!replayMap.ContainsKey(_frame.id))
            {
                replayMap[_frame.id] = new List<Frame>();
            }

            replayMap[_frame.id].Add(_frame);

            playing = true;
        }

        /// <summary>
        /// The data must start with hash, seed and style field. Everything after the setup section
        /// is parsed as input records until the end of the data.
        /// </summary>
        public bool ReadReplay(byte[] _replay) {
            
            BinaryReader reader = null;


            reader = new BinaryReader(new MemoryStream(_replay));
            int _hash = reader.ReadInt32();
            Log.WriteLine("Client Hash: "+_hash.ToString("X"),ConsoleColor.Yellow);
            // A mismatch with the local data hash is only logged, and loading continues.
            if (_hash != CRC32.mergeCRC32(0, DataManager.Instance.GameDataHash))
            {
                Log.WriteLine("Hash Error! Server hash = "+CRC32.mergeCRC32(0, DataManager.Instance.GameDataHash).ToString("X"), ConsoleColor.Red);

            }
            int rndSeed = reader.ReadInt32();

            // The seed is applied before any game is created, so the rebuilt battle draws the same
            // random numbers.
            game.ResetRandomSeed(rndSeed);

            int GameStyle = reader.ReadInt32();

            // Style 1 means a full header follows, as written by SaveFile. Style 0 means inputs
            // only, as written by GetReplayServerBase64.
            if (GameStyle == 1)
            {
                
                MainGame.EGameStyle style = (MainGame.EGameStyle)reader.ReadByte();

                int playerCount = reader.ReadInt32();

                vectorAgentInfos playerArray = new vectorAgentInfos();

                for (int i = 0; i < playerCount; ++i)
                {
                    SAgentInfo _info = new SAgentInfo();
                    SAgentInfoWriter.ReadStream(_info, reader);
                    playerArray.Add(_info);
                }

                // elementPower is overwritten in place, reading as many ints as the local array
                // holds.
                for (int i = 0; i < game.elementPower.Length; ++i)
                {
                    game.elementPower[i] = reader.ReadInt32();
                }

                int param_count = reader.ReadInt32();
                mapIntInt param = new mapIntInt();

                for (int i = 0; i < param_count; ++i)
                {
                    int key = reader.ReadInt32();
                    int value = reader.ReadInt32();
                    param.Add(key, value);
                }

                // The fields after the parameters depend on the game type and mirror
                // CreatePvEGame, CreatePvPGame and CreateBossGame.
                switch (style)
                {
                    case MainGame.EGameStyle.eGameStyle_PvE:
                        {
                            SAgentInfo _friendCard = null;
                            bool hasFriend = reader.ReadBoolean();

                            if (hasFriend)
                            {
                                _friendCard = new SAgentInfo();
                                SAgentInfoWriter.ReadStream(_friendCard, reader);
                            }

                            int mapID = reader.ReadInt32();
                            game.CreatePVEGame(playerArray, _friendCard, mapID, param);
                        }
                        break;
                    case MainGame.EGameStyle.eGameStyle_PvP:
                        {
                            playerCount = reader.ReadInt32();
                            vectorAgentInfos _oppItem = new vectorAgentInfos();

                            for (int i = 0; i < playerCount; ++i)
                            {
                                SAgentInfo _info = new SAgentInfo();
                                SAgentInfoWriter.ReadStream(_info, reader);
                                _oppItem.Add(_info);
                            }

                            param_count = reader.ReadInt32();
                            mapIntInt _oppBuff = new mapIntInt();

                            for (int i = 0; i < param_count; ++i)
                            {
                                int key = reader.ReadInt32();
                                int value = reader.ReadInt32();
                                _oppBuff.Add(key, value);
                            }

                            game.CreatePVPGame(playerArray, _oppItem, _oppBuff, param);
                        }
                        break;
                    case MainGame.EGameStyle.eGameStyle_Boss:
                        {
                            SAgentInfo _friendCard = null;
                            bool hasFriend = reader.ReadBoolean();

                            if (hasFriend)
                            {
                                _friendCard = new SAgentInfo();
                                SAgentInfoWriter.ReadStream(_friendCard, reader);
                            }

                            int cid = reader.ReadInt32();
                            Int64 health = reader.ReadInt64();
                            int enhance = reader.ReadInt32();
                            game.CreateBossGame(playerArray, _friendCard, cid, health, ((float)enhance) / 100f, param);
                        }
                        break;
                }
                // A loaded header means this is a playback, so recording stops and readFrame
                // starts returning frames.
                recording = false;
            }
            else
            { 
            
            }

            // Recording is still on here only for inputs-only data. The input bytes are appended
            // to replayWriter, which CreateNewReplay must have created, and the reader then
            // rewinds to parse them.
            if (recording) {
                long lastRD = reader.BaseStream.Position;
                while(reader.BaseStream.Position < reader.BaseStream.Length)
		        {
                    replayWriter.Write(reader.ReadByte());
		        }
                reader.BaseStream.Seek(lastRD, SeekOrigin.Begin);
            }

            // Each record is a 4-byte unsigned frame id, a 1-byte type, then the type-specific
            // fields written by the matching record* method. If a record is cut short,
            // BinaryReader throws at the end of the data.
            while (reader.BaseStream.Position < reader.BaseStream.Length) {               
                Frame _frame = new Frame();
                _frame.id = reader.ReadUInt32();
                _frame.cType = (eContrlType)reader.ReadByte();
                switch ((ReplayManager.eContrlType)_frame.cType)
                {
                    case ReplayManager.eContrlType.TurnAI:
                        {
                            _frame.AgentID = reader.ReadByte();
                            // The AI flag becomes 1 or 0 in intValue1.
                            _frame.intValue1 = reader.ReadBoolean() ? 1 : 0;
                        }
                        break;
                    case ReplayManager.eContrlType.ActionTarget:
                        {
                            // intValue1 is the target id and intValue2 is the power.
                            _frame.AgentID = reader.ReadByte();
                            _frame.intValue1 = reader.ReadByte();
                            _frame.intValue2 = reader.ReadInt32();
                        }
                        break;
                    case ReplayManager.eContrlType.UseSkill:
                        {
                            _frame.AgentID = reader.ReadByte();
                            _frame.intValue1 = reader.ReadInt32();
                        }
                        break;
                    case ReplayManager.eContrlType.UseSkillTarget:
                        {
                            _frame.AgentID = reader.ReadByte();
                            _frame.intValue1 = reader.ReadInt32();
                            // intValue2 is the number of target ids that follow, one byte each.
                            _frame.intValue2 = reader.ReadByte();
                            _frame.param = new int[_frame.intValue2];
                            for (int i = 0; i < _frame.intValue2; ++i)
                            {
                                _frame.param[i] = reader.ReadByte();
                            }
                        }
                        break;
                    case ReplayManager.eContrlType.UseSkillPosition:
                        {
                            _frame.AgentID = reader.ReadByte();
                            _frame.intValue1 = reader.ReadInt32();
                        }
                        break;
                    case ReplayManager.eContrlType.UseItem:
                        {
                            // UseItem has no payload. It only raises reviveTime, and the frame is
                            // still stored.
                            ++reviveTime;
                            break;
                        }
                    case ReplayManager.eContrlType.SpecialAttack:
                        {
                            _frame.AgentID = reader.ReadByte();
                        }
                        break;
                    case ReplayManager.eContrlType.AutoFinish:
                        {
                        }
                        break;
                }

                if (!replayMap.ContainsKey(_frame.id))
                {
                    replayMap[_frame.id] = new List<Frame>();
                }

                replayMap[_frame.id].Add(_frame);
            }
            // Playback is enabled even when no input records were found.
            playing = true;
            reader.Close();
            return true;
        }

        /// <summary>
        /// Every record* method writes nothing once recording is off or the game has ended. Each
        /// writes the frame id first, then the type byte. Agent and target ids are stored in one
        /// byte each, so they must fit 0..255 to read back unchanged.
        /// </summary>
        public void recordTurnAI(int agentID, bool _is) {
            if (!recording || game.gameEnd)
                return;
            replayWriter.Write(game.frameId);
            replayWriter.Write((byte)eContrlType.TurnAI);
            replayWriter.Write((byte)agentID);
            // Written as a one-byte bool, which ReadReplay turns into 1 or 0.
            replayWriter.Write(_is);
            Log.WriteLine(" frameID: " + game.frameId.ToString() + " User agent: " + agentID + " TurnAI",ConsoleColor.Yellow);
        }

        public void recordActionTarget(int agentID, int targetID, int power) {
            if (!recording || game.gameEnd)
                return;
            replayWriter.Write(game.frameId);
            replayWriter.Write((byte)eContrlType.ActionTarget);
            replayWriter.Write((byte)agentID);
            replayWriter.Write((byte)targetID);
            replayWriter.Write(power);
            Log.WriteLine(" frameID: " + game.frameId.ToString() + " User agent: " + agentID + " ActionTarget", ConsoleColor.Yellow);
        }

        public void recordUseSkill(int agentID, int skillID) {
            if (!recording || game.gameEnd)
                return;
            replayWriter.Write(game.frameId);
            replayWriter.Write((byte)eContrlType.UseSkill);
            replayWriter.Write((byte)agentID);
            replayWriter.Write(skillID);
            Log.WriteLine(" frameID: " + game.frameId.ToString() + " User agent: " + agentID + " UseSkill",ConsoleColor.Yellow);
        }

        public void recordUseSkill(int agentID, int skillID, int[] targetID) 
        {
            if (!recording || game.gameEnd)
                return;
            replayWriter.Write(game.frameId);
            replayWriter.Write((byte)eContrlType.UseSkillTarget);
            replayWriter.Write((byte)agentID);
            replayWriter.Write(skillID);
            // The count and each target id take one byte, so at most 255 targets fit.
            replayWriter.Write((byte)targetID.Length);
            foreach (int t in targetID)
            {
                replayWriter.Write((byte)t);
            }

            Log.WriteLine(" frameID: " + game.frameId.ToString() + " User agent: " + agentID + " UseSkillTarget", ConsoleColor.Yellow);
        }

        public void recordSpecialAttack(int agentID) {
            if (!recording || game.gameEnd)
                return;
            replayWriter.Write(game.frameId);
            replayWriter.Write((byte)eContrlType.SpecialAttack);
            replayWriter.Write((byte)agentID);
            Log.WriteLine(" frameID: " + game.frameId.ToString() + " User Special Attack ", ConsoleColor.Yellow);
        }

		public void recordUseItem() {
            if (!recording || game.gameEnd)
                return;
            replayWriter.Write(game.frameId);
            replayWriter.Write((byte)eContrlType.UseItem);
			Log.WriteLine(" frameID: " + game.frameId.ToString() + " User UseItem ",ConsoleColor.Yellow);
		}

		public void recordAutoFinish() {
            if (!recording || game.gameEnd)
                return;
            replayWriter.Write(game.frameId);
            replayWriter.Write((byte)eContrlType.AutoFinish);
            Log.WriteLine(" frameID: " + game.frameId.ToString() + " User Auto Finish ",ConsoleColor.Yellow);

        }
        
		
        /// <summary>
        /// Returns the inputs stored for frameID, or null while recording or when that frame has
        /// none.
        /// </summary>
        public List<Frame> readFrame(uint frameID) {
            if (recording)
                return null;
            if (replayMap.ContainsKey(frameID)) {
                return replayMap[frameID];
            }
            return null;
        }

        /// <summary>
        /// Runs every input stored for frameID against the game. Returns false when not playing, or
        /// when a target agent cannot be found, which leaves the frame's remaining inputs
        /// unapplied. Otherwise returns true, including for frames with no input.
        /// </summary>
        public bool Apply(uint frameID) {
            if (!playing)
                return false;

            if (replayMap.ContainsKey(frameID)){
                var list = replayMap[frameID];
                foreach (Frame frame in list)
                {

                    Agent agent = null;
                    // Searches every team, checking the assistant agent before the team's own
                    // agents; if several teams match, the last match wins. An input whose agent is
                    // not found is skipped but still logged.
                    for (int i = 0; i < game.teams.Count; ++i)
                    {
                        if (game.teams[i].assistantAgent != null && game.teams[i].assistantAgent.id == frame.AgentID)
                        {
                            agent = game.teams[i].assistantAgent;
                        }
                        else if (game.teams[i].agents.ContainsKey(frame.AgentID))
                        {
                            agent = game.teams[i].agents[frame.AgentID];
                        }
                    }
                    if (agent != null)
                    {
                        switch (frame.cType)
                        {
                            case eContrlType.TurnAI:
                                {
                                    // A nonzero flag hands the agent to AI; zero returns it to the
                                    // player.
                                    if (frame.intValue1 != 0)
                                    {
                                        agent.ChangeControlType(ControlType.AI);
                                    }
                                    else
                                    {
                                        agent.ChangeControlType(ControlType.Player);
                                    }
                                    break;
                                }
                            case eContrlType.ActionTarget:
                                {
                                    Agent target = game.GetAgent(frame.intValue1);
                                    if(target == null){
                                        Log.WriteLine("ReplayError frameID: " + frameID + " ActionTarget agent is null!",ConsoleColor.Red);
                                        return false;
                                    }
                                    // Passes 0 as the skill id, along with the recorded power.
                                    game.AgentMakeMove(agent, new Agent[] { target }, 0, frame.intValue2);
                                    break;
                                }
                            case eContrlType.UseSkill:
                                {
                                    game.AgentMakeMove(agent, null, frame.intValue1);
                                    break;
                                }
                            case eContrlType.UseSkillTarget:
                                {
                                    // Frames without targets are skipped. Targets are resolved in
                                    // recorded order, and a single missing agent ends the whole
                                    // call.
                                    if (frame.param != null && frame.intValue2 > 0)
                                    {
                                        Agent[] targets = new Agent[frame.intValue2];
                                        for (int i = 0; i < frame.intValue2; ++i)
                                        {
                                            targets[i] = game.GetAgent(frame.param[i]);
                                            if (targets[i] == null)
                                            {
                                                Log.WriteLine("ReplayError frameID: " + frameID + " ActionTarget agent is null!", ConsoleColor.Red);
                                                return false;
                                            }
                                        }
                                        game.AgentMakeMove(agent, targets, frame.intValue1);
                                    }
                                    break;
                                }
                            case eContrlType.UseItem:
                                {
                                    // Only uses up a stored UseItem count; no game action is taken
                                    // here.
                                    if (reviveTime > 0)
                                    {
                                        --reviveTime;

                                    }
                                    break;
                                }
                            case eContrlType.AutoFinish:
                                {
                                    break;
                                }
                            case eContrlType.SpecialAttack:
                                {
                                    game.UseSpecialAttack(agent);
                                }
                                break;
                        }
                        
                    }
                    Log.WriteLine(" frameID: " + frameID.ToString() + " User " + frame.cType.ToString(), ConsoleColor.Yellow);
                }
            }

            return true;
        }
    }
}
