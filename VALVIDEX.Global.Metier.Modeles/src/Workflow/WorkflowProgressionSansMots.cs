/*
 * Holds a Reste/Total pair, prints it as "Reste/Total" and derives Reste as a whole percentage of
 * Total.
 */
using System;

namespace VALVIDEX.Global.Metier.Modeles.Workflow
{
    [Serializable]
    public class WorkflowProgressionSansMots
    {
        private double _progression;

        public int Reste { get; set; }

        public int Total { get; set; }

        public double Progression
        {
            get
            {
                if (Total > 0)
                {
                    // Integer division truncates before the conversion to double, so Reste 1 and
                    // Total 3 give 33, not 33.33. When Total is 0 or negative, the last computed
                    // value (0 at first) is returned.
                    _progression = Reste * 100 / Total;
                }
                return _progression;
            }
        }

        public WorkflowProgressionSansMots()
        {
        }

        public WorkflowProgressionSansMots(int pReste, int pTotal)
        {
            this.Reste = pReste;
            this.Total = pTotal;
        }

        public override string ToString()
        {
            return (String.Format("{0}/{1}", this.Reste, this.Total));
        }
    }
}
