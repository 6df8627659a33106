/*
 * XML-serializable upgrade-script command made of an opcode, a list of parameter objects and a
 * SaveState flag. The copy constructor builds a new list that holds the same parameter objects.
 * Equality compares the opcode, then the parameters item by item with object.Equals, then
 * SaveState. The static Equals accepts null on either side.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using SelvaVio.Records.UnifiedControl;

namespace SelvaVio.UpgradeScript
{
    [Serializable]
    public class SUSGenericCommand : IEquatable<SUSGenericCommand>
    {
        [XmlElement("OpCode")]
        public SUSCommandOpCode OpCode
        {
            get { return _opCode; }
            set { _opCode = value; }
        }
        [XmlArray("CommandParams")]
        public List<object> CommandParams
        {
            get { return _commandParams; }
            set { _commandParams = value; }
        }
        [XmlElement("SaveState")]
        public bool SaveState
        {
            get { return _saveState; }
            set { _saveState = value; }
        }

        /// <summary>
        /// Defaults: opcode NONE, an empty parameter list and SaveState true.
        /// </summary>
        private SUSCommandOpCode _opCode = SUSCommandOpCode.NONE;
        private List<object> _commandParams = new List<object>(0);
        private bool _saveState = true;

        public SUSGenericCommand() { }

        public SUSGenericCommand(SUSCommandOpCode opCode, bool saveState)
        {
            _opCode = opCode;
            _saveState = saveState;
        }

        /// <summary>
        /// The new list holds the same parameter references; a source with a null list leaves this
        /// command with its empty list, not null.
        /// </summary>
        public SUSGenericCommand(SUSGenericCommand genericCommand)
        {
            if (genericCommand != null)
            {
                _opCode = genericCommand.OpCode;
                if(genericCommand.CommandParams != null)
                {
                    _commandParams = new List<object>(0);
                    foreach(object param in genericCommand.CommandParams)
                    {
                        _commandParams.Add(param);
                    }
                }
                _saveState = genericCommand.SaveState;
            }
        }


        #region  Equals ---
        public override string ToString()
        {
            // object.ToString, which returns the type's full name.
            return base.ToString();
        }

        /// <summary>
        /// A null argument casts to null and gives false. An argument of another type throws
        /// InvalidCastException, which is caught and also gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            try
            {
                return this.Equals((SUSGenericCommand)obj);
            }
            catch(Exception)
            {
                return this.Equals((SUSGenericCommand)null);
            }
        }

        public bool Equals(SUSGenericCommand command)
        {
            //-Tests og early return
            if(object.ReferenceEquals(command, null)) return false;              // Obviously both objects are not the same reference
            if(object.ReferenceEquals(this, command)) return true;               // Obviously both objects are the same reference
            bool rc = true;
            //-Tests.
            if(_opCode != command.OpCode) return false;
            // Both lists null: only SaveState decides the result.
            if(_commandParams == null && command.CommandParams == null) return (_saveState == command.SaveState);
            // Exactly one null list gives false. Count is compared only when both lists exist,
            // because && binds tighter than || and the checks stop early.
            if(_commandParams != null && command.CommandParams == null || _commandParams == null && command.CommandParams != null 
                || _commandParams.Count != command.CommandParams.Count) return false;
            for(int i = 0, nb = _commandParams.Count; i < nb; i++)
            {
                object thisParam = _commandParams[i];
                object comParam = command.CommandParams[i];
                // object.Equals treats two null items as equal, and two boxed 5s as equal by
                // value.
                if(!object.Equals(thisParam,comParam)) return false;
            }
            rc &= (_saveState == command.SaveState);
            return rc;
        }

        /// <summary>
        /// The class defines no == operator, so these checks compare references. Two nulls are
        /// equal, while a null s1 with a non-null s2 is not.
        /// </summary>
        public static bool Equals(SUSGenericCommand s1, SUSGenericCommand s2)
        {
            if(s1 == null && s2 == null) return true;
            if(s1 == null) return false;
            return s1.Equals(s2);
        }
        #endregion 

    }
}
