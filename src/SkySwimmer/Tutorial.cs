/*
 * Runs the tutorial as a three-step sequence over the base controller's currentStep and
 * timeThisStep. Step 0 starts reading touches after 4 seconds, and a touch advances it. Step 1
 * waits 1 second, advances and starts the Spawner. Step 2 advances after 5 more seconds.
 */
using UnityEngine;

namespace SkySwimmer {
    public class Tutorial : TutorialController {
        protected override void Init()
        {
            
        }

        protected override void DoStep()
        {
            switch(currentStep)
            {
                case 0:
                    if (timeThisStep > 4)
                    {
                        // Touches are only processed from here, so taps in the first 4 seconds are
                        // ignored.
                        ProcessTouches();
                    }
                    break;
                case 1:
                    if(timeThisStep > 1)
                    {
                        NextStep();
                        FindObjectOfType<Spawner>().StartSpawning();
                    }
                    break;
                case 2:
                    if (timeThisStep > 5)
                    {
                        NextStep();
                    }
                    break;
            }
        }

        protected override void OnTouchAnywhereBegan(TouchInfo info)
        {

            // Only step 0 reacts to touches; later steps advance on time alone.
            if(currentStep == 0)
            {
                NextStep();
            }
        }
    }
}
