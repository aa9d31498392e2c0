using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;

namespace ComplexParser
{
    /// <summary>
    /// Liste der Werte fuer die Berechnung komplexer Gleichungen
    /// </summary>
    public class ValueList: IEnumerable
    {
        /// <summary>
        /// Keeps insertion order. The AddElement overloads refuse empty or duplicate names, but
        /// InsertAt and the setter do not check.
        /// </summary>
        private List<Complex> list;

        public ValueList()
        {
            list = new List<Complex>();
        }

        /// <summary>
        /// Aufraeumen fuer neue Berechnung
        /// </summary>
        public void Clear()
        {
            list.Clear();
        }

        /// <summary>
        /// Anzahl der Elemente des Feldes
        /// </summary>
        public int Count
        {
            get { return list.Count; }
        }

        /// <summary>
        /// Liefert nacheinander die Elemente des Feldes
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            foreach (Complex z in list)
            {
                yield return z;
            }
        }


        
        #region einige einfach zugriffs-funktionen

        public void InsertAt(int index, Complex z)
        {
            list.Insert(index, z);
        }


        public void RemoveAt(int index)
        {
            list.RemoveAt(index);
        }

        public Complex GetElementAt(int index)
        {
            return list[index];
        }

        public Complex GetLastElement()
        {
            return list[list.Count-1];
        }

        public bool ContainsName(string name)
        {
            int i = 0;
            int len = list.Count;
            // Names are compared with ordinal, case-sensitive equality.
            while (i < len && list[i].Name != name)
                i++;
            if (i == len)
                return false;
            return true;
        }

        public int IndexOf(string name)
        {
            int i = 0;
            int len = list.Count;
            while (i < len && list[i].Name != name)
                i++;
            if (i == len)
                return -1;
            return i;
        }

        /// <summary>
        /// The getter returns null for an unknown name. The setter ignores unknown names and never
        /// adds an entry.
        /// </summary>
        public Complex this[string name]
        {
            get 
            { 
                int index = IndexOf(name);
                if (index >= 0)
                    return list[index];
                return null;
            }
            set 
            {
                int index = IndexOf(name);
                if (index >= 0)
                    list[index] = value;
            }
        }

        public Complex GetElement(string name)
        {
            int index;
            if ((index = IndexOf(name)) > -1)
                return GetElementAt(index);
            return null;
        }

        /// <summary>
        /// Gibt ein Array der namen von Elemente des Feldes zurueck
        /// </summary>
        public string[] GetNames()
        {
            int count = list.Count;
            string[] names = new string[count];
            for (int i = 0; i < count; i++)
                names[i] = list[i].Name;
            return names;
        }

        /// <summary>
        /// prüft ob der Name zu einer Variable passt
        /// </summary>
        public bool IsValidName(string name)
        {
            // Unlike Helper.IsValidName, any Unicode letter may start the name, including j, and
            // names already in the list are rejected.
            return name.Length > 0 && Char.IsLetter(name[0]) && !ContainsName(name);
        }
   
  
        #endregion

 
     

        #region einfuegen elementen

        /// <summary>
        /// inserts a Complex Z to the valuelist
        /// </summary>
        /// <param name="z"></param>
        /// <returns>null, on error</returns>
        public Complex AddElement(Complex z)
        {
            if (!IsValidName(z.Name))
                return null;
            list.Add(z);
            return z;
        }

        /// <summary>
        /// inserts a new Complex with name name to the valuelist
        /// </summary>
        /// <param name="name"></param>
        /// <returns>null, on error</returns>
        public Complex AddElement(string name)
        {
            if (!IsValidName(name))
                return null;
            Complex c = new Complex(0, 0, name);
            list.Add(c);
            return c;
        }

        /// <summary>
        /// inserts a Complex Z with name name to the valuelist
        /// </summary>
        /// <param name="name"></param>
        /// <param name="z"></param>
        /// <returns>null, on error</returns>
        public Complex AddElement(string name, Complex z)
        {
            if (!IsValidName(name))
                return null;
            // The given instance is renamed and stored itself, so the caller keeps a live
            // reference to the list entry.
            z.Name = name;
            list.Add(z);
            return z;
        }

        /// <summary>
        /// inserts a Complex with name name and the values re and im to the valuelist
        /// </summary>
        /// <param name="name"></param>
        /// <param name="re"></param>
        /// <param name="im"></param>
        /// <returns>null, on error</returns>
        public Complex AddElement(string name, double re, double im)
        {
            if (!IsValidName(name))
                return null;
            Complex c = new Complex(re, im, name);
            list.Add(c);
            return c;
        }

        public void AddComment(string text)
        {
            int count = list.Count;          
            // The name is taken from the current count, e.g. 3 entries give "#Comment03". The
            // leading '#' lets it pass only because IsValidName is skipped here.
            string comname = String.Format("#Comment{0:d2}", count);
            EComplex ec = new EComplex(0, 0, comname);
            
            // Leading blanks and '#' are removed so the comment text starts with its first real
            // character.
            text = text.TrimStart(new char[] { ' ','#'});

            ec.Comment = text;
 
            list.Add(ec);
        }

        /// <summary>
        /// if exist variable with name, sets Re and Im Value
        /// </summary>
        public bool SetValue(string name, Complex z)
        {
            // Only Re and Im are copied; the existing entry keeps its name and other fields.
            if (ContainsName(name))
            {
                this[name].Re = z.Re;
                this[name].Im = z.Im;
                return true;
            }
            return false;
        }
    
        #endregion

   
        
        #region move Elements in the List

        /// <summary>
        /// raises one inster in the List, not outside the bounds
        /// </summary>
        /// <param name="index"></param>
        public void MoveUp(int index)
        {
            // Index 0 and out-of-range indexes do nothing.
            if (index < 1 || index > list.Count - 1)
                return;
            Complex c = list[index - 1];
            list[index - 1] = list[index];
            list[index] = c;
        }

        /// <summary>
        /// moves an element from one position to another
        /// </summary>
        /// <param name="fromIndex"></param>
        /// <param name="toIndex"></param>
        public void Move(int fromIndex, int toIndex)
        {
            if (fromIndex < 0 || fromIndex > list.Count - 1)
                return;
            if (toIndex < 0 || toIndex > list.Count - 1)
                return;
            // Removing first makes toIndex count in the shortened list. Since toIndex is at most
            // Count-1, Move(0, 3) on four entries puts the entry last.
            Complex c = list[fromIndex];
            list.RemoveAt(fromIndex);
            list.Insert(toIndex, c);
        }

        /// <summary>
        /// lowers one insert in the list, not outside the bounds
        /// </summary>
        /// <param name="index"></param>
        public void MoveDown(int index)
        {
            // The last index and out-of-range indexes do nothing.
            if (index < 0 || index > list.Count - 2)
                return;
            Complex c = list[index + 1];
            list[index + 1] = list[index];
            list[index] = c;
        }
    
        #endregion



        /// <summary>
        /// returns all values where name appears in formula. A list of names spearated by ;
        /// only jet not nested. if A depends on B, B depends on C,  VariablesDependFrom(B) ==  A 
        /// is true only if A appears later in the list then B, therfore  VariablesDependFrom(A) == C
        /// if A appears before B;
        /// </summary>
        /// <param name="name">Name to find</param>
        /// <returns>String with all names, sepatared by ;</returns>
        public string VariablesDependFrom(string name)
        {            
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {                
                // Only direct references are found; an entry that uses name through another
                // variable is not listed.
                string[] names = CParser.GetOperandsFromFormula(list[i].Formula);
                bool found = false;
                // The loop body is empty. The increment part stores whether the current operand
                // equals name, and the condition stops at the first hit.
                for (int j=0;!found && j < names.Length;found = ((name == names[j])), j++);
                if (found)
                    sb.Append(list[i].Name + ";");
            }
 
            // For example "A;B", or an empty string when nothing refers to name.
            return sb.ToString().TrimEnd(new char[]{';'});

        }
 
    }

}
