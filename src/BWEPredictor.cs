/*
 * Plain data holder pairing a BWEState with three numbers: an explained value, an incremental
 * explained value and a coefficient sum. Values come from the four-argument constructor or the
 * setters. The parameterless constructor leaves the state at its type's default and the numbers at
 * zero.
 */
namespace GDM_Modeller
{
    public class BWEPredictor
    {
        private BWEState m_State;

        /// <summary>
        /// The three numbers are stored exactly as passed, with no check that ties them to each
        /// other.
        /// </summary>
        private double m_Explained;
        private double m_IncExplained;
        private double m_CoeffSum;

        //***************************************************
        public BWEPredictor()
        {
        }
        //*********************************************************
        public BWEPredictor(BWEState nState,double dExpl,double dIncExpl, double dCoeffSum)
        {
            m_State=nState;
            m_Explained=dExpl;
            m_IncExplained=dIncExpl;
            m_CoeffSum = dCoeffSum;
        }
        //***************************************************
        public BWEState State
        {
            get { return m_State; }
            set { m_State=value;  }
        }
        //*********************************************************
        public double Explained
        {
            get { return m_Explained; }
            set { m_Explained=value;  }
        }
        //*********************************************************

        public double IncExplained
        {
            get { return m_IncExplained; }
            set { m_IncExplained=value;  }
        }
       
        public double CoeffSum
        {
            get { return m_CoeffSum; }
            set { m_CoeffSum = value; }
        }

    }
}
