/*
 * Extends the ALVATEC project model so that each module on every port carries a distinct PrmId.
 * After the base class deserializes, DeSerialize collects the nonzero PrmIds into the sorted
 * prmIdList and stops on a contract failure if any id repeats. It then gives each module whose
 * PrmId is 0 a free id from GetFreePrmId. GetFreePrmId and ReleasePrmId keep that shared list in
 * step with ids handed out and given back. Clear empties it together with the base state, and
 * CreatePort makes PortPrm ports.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Briririx.Shared.Gui.ProjectBuilder.Data;

namespace Briririx.AlvatecForPrm.ProjectBuilder.Data
{
    // The class, not the root namespace of the same name (one assembly holds both here).
    using ALVATEC = Briririx.Shared.Gui.ProjectBuilder.Data.ALVATEC;
    using Adm = Briririx.Shared.Gui.ProjectBuilder.Data.Adm;
    /// <summary>
    /// ALVATEC variant that keeps every module's PrmId unique and fills in missing ones from the range
    /// 1000 to 1999.
    /// </summary>
    public class AlvatecPrm : ALVATEC
    {
        // --- Attributes/properties ---

        internal List<int> prmIdList = new List<int>(128);

        // --- Constructor ---

        public AlvatecPrm(string TagName, DeviceDeserializerDelegate deviceDeSerializer)
            : base(TagName, deviceDeSerializer)
        {
        }

        public AlvatecPrm()
        {
        }

        // --- Methods ---

        public override void Clear()
        {
            base.Clear();
            prmIdList.Clear();
        }

        protected internal override void DeSerialize(XmlNode xmlNode)
        {
            base.DeSerialize(xmlNode);

            // The list is rebuilt from the loaded data, so ids left over from an earlier project
            // cannot count as taken.
            prmIdList.Clear();

            // Check for duplicate prmIDs
            bool hasUndefinedPrmIds = false;

            AdmPrm admPrm;
            foreach (Port port in Ports)
            {
                foreach (Adm adm in port.DMAs)
                {
                    // Every module must be an AdmPrm, or this cast throws.
                    admPrm = (AdmPrm)adm;
                    // A PrmId of 0 means unassigned. These modules are only flagged here and
                    // filled in the second pass, once every existing id is in the list, so a new
                    // id cannot collide with one that is read later.
                    if (admPrm.PrmId == 0)
                    {
                        hasUndefinedPrmIds = true;
                        continue;
                    }

                    BrinoLin.Infrastructure.DesignByContract.DbC.Ensure(this, !prmIdList.Contains(admPrm.PrmId),
                        "Project contains duplicated PrmId entries: " + admPrm.PrmId, null);
                    prmIdList.Add(admPrm.PrmId);
                }
            }
            // GetFreePrmId relies on this order: it treats the last element as the highest id, and
            // its gap search walks the list from the lowest id up.
            prmIdList.Sort();

            // now we have a list of all existing PrmIds. Assign free PrmIds to ADM's without a Prm assignment
            if (hasUndefinedPrmIds)
            {
                foreach (Port port in Ports)
                {
                    foreach (Adm adm in port.DMAs)
                    {
                        admPrm = (AdmPrm)adm;
                        if (admPrm.PrmId == 0)
                        {
                            admPrm.PrmId = GetFreePrmId();
                            // GetFreePrmId returns 0 only when the list already holds 1000 ids.
                            BrinoLin.Infrastructure.DesignByContract.DbC.Ensure(this, admPrm.PrmId != 0, "PrmId List is full!", null);
                        }
                    }
                }
            }
        }

        protected override Briririx.Shared.Gui.ProjectBuilder.Data.Port CreatePort(Briririx.Shared.Gui.ProjectBuilder.Data.ALVATEC alvatec)
        {
            return new PortPrm(this, false);
        }


        internal int GetFreePrmId()
        {
            // The next id is one past the highest. For example, [1000, 1001, 1005] gives 1006, and
            // an empty list starts at 1000. Appending it at the end keeps the list sorted.
            int newPrmId = (prmIdList.Count > 0) ? prmIdList[prmIdList.Count - 1] + 1 : 1000;
            if (newPrmId < 2000)
            {
                prmIdList.Add(newPrmId);
            }
            else
            {
                // Once the highest id has reached 1999, the range 1000 to 1999 can hold at most
                // 1000 ids, so a count of 1000 means no id is left.
                if (prmIdList.Count >= 1000)
                {
                    BrinoLin.Infrastructure.DesignByContract.DbC.Fail(this, "PrmID List is full! Only 1000 ADM's per project allowed!", null);
                    return 0;
                }
                // Searches for the first hole from 1000 upward. For example, with [1000, 1001,
                // 1003, …, 1999], index 2 holds 1003 where 1002 is expected, so 1002 is inserted
                // at index 2 and the list stays sorted.
                newPrmId = 1000;
                for (int i = 0; i < prmIdList.Count; i++)
                {
                    if (prmIdList[i] != newPrmId)
                    {
                        prmIdList.Insert(i, newPrmId);
                        break;
                    }
                    newPrmId++;
                }
            }
            return newPrmId;
        }

        internal bool ReleasePrmId(int prmId)
        {
            // Returns false when the id is not in the list. Removing an element leaves the rest in
            // sorted order.
            return prmIdList.Remove(prmId);
        }
    }
}
