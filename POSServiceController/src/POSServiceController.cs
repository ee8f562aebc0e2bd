/*
 * Command-line tool that stops, starts or restarts one Windows service through ServiceController
 * and reports the outcome as the process exit code. Main creates a trace logger and binds a
 * controller to the service by name. It then branches on the first argument, matched
 * case-insensitively. Each branch reads the service status, sends Stop or Start as needed and
 * waits with fixed timeouts, logging each step. Success returns 0, and each failure path returns
 * its own negative code; an exception not caught inside a branch returns -12.
 */
using System;
using System.ComponentModel;

using System.Diagnostics;
using System.ServiceProcess;
using ibm.pos.serviceobjects;

namespace POSServiceController
{
    public class POSServiceController
    {
        /// <summary>
        /// Acesses the service with a start, stop, or restart command line arguement.
        /// </summary>
        /// <param name="args">That must be start, stop, or restart</param>

        static int Main(string[] args)
        {
            TraceLogger logger = null;
            // TimeSpan takes hours, minutes and seconds, so stop waits allow 1 minute 30 seconds
            // and start waits allow 30 seconds per wait call.
            TimeSpan stopTimeout = new TimeSpan(0, 1, 30);  
            TimeSpan startTimeout = new TimeSpan(0, 0, 30);

            // The logger is set up before the controller is created so that a failure creating the
            // controller can still be logged.
            logger = new TraceLogger();
            logger.InitializeTrace();

            ServiceController optdsvc;
            try
            {
                // The controller is bound to the service by its name, and a failure here returns
                // -32 before any argument is read.
                optdsvc = new ServiceController(
                    "Toshiba OPOS Device Services");                
            }
            catch (Exception ex)
            {
                logger.Write(TraceLevel.Verbose, "SVC_MAIN", "Exception creating controller:" + ex.GetBaseException());
                return -32;
            }

            try
            {
                //Check the argument
                args[0] = args[0].ToUpper();
                // Upper-casing makes "stop", "Stop" and "STOP" all select the same case. With no
                // arguments, args[0] throws IndexOutOfRangeException, which the outer catch turns
                // into -12.
                switch (args[0])
                {
                    //Stopping the service
                    case "STOP":
                        {                           
                            logger.Write(TraceLevel.Verbose, "SVC_STOP", "Stop requested. Status=" + optdsvc.Status);
                            // A service that is already Stopped returns -3 rather than 0, so
                            // callers can tell this case apart from a stop that was carried out.
                            if (optdsvc.Status !=ServiceControllerStatus.Stopped)
                            {
                                if (optdsvc.CanStop)
                                {
                                    // This allows two wait rounds. A round that ends without
                                    // Stopped decrements retry: going from 2 to 1 logs and loops
                                    // again, and going from 1 to 0 returns -1.
                                    int retry = 2;
                              
                                    while (optdsvc.Status != ServiceControllerStatus.Stopped)
                                    {
                                        // Stop is sent only when no stop is already under way, so
                                        // a StopPending service is simply waited on again.
                                        if (optdsvc.Status != ServiceControllerStatus.StopPending)
                                        {
                                            logger.Write(TraceLevel.Verbose, "SVC_STOP", "Sending stop command");
                                            optdsvc.Stop();    
                                        }

                                        optdsvc.WaitForStatus(ServiceControllerStatus.Stopped, stopTimeout);

                                        if (optdsvc.Status != ServiceControllerStatus.Stopped)
                                        {
                                            retry--;
                                            if (retry <= 0)
                                            {
                                                logger.Write(TraceLevel.Verbose, "SVC_STOP", optdsvc.DisplayName + "  has not stopped" );
                                                return -1;
                                            }
                                            else
                                            {
                                                logger.Write(TraceLevel.Verbose, "SVC_STOP", "retry=" + retry);
                                            }
                                        }
                                        else
                                            logger.Write(TraceLevel.Verbose, "SVC_STOP", "service stopped!");
                                    }
                                    
                                }
                                else
                                {
                                    // CanStop being false means the service does not accept stop
                                    // requests, so nothing is sent and -2 is returned.
                                    logger.Write(TraceLevel.Verbose, "SVC_STOP", optdsvc.DisplayName + "  cannot be stopped.");
                                    return -2;
                                }
                            }
                            else
                            {
                                logger.Write(TraceLevel.Verbose, "SVC_STOP",optdsvc.DisplayName + "  is already stopped." );
                                return -3;
                            }
                            // The break leads to the "Execution Completed" log and exit code 0.
                            break;
                        }
                    
                    //Starting the service    
                    case "START":
                        {
                            logger.Write(TraceLevel.Verbose, "SVC_START", "Start requested. Status=" + optdsvc.Status);

                            int retry = 2;

                            // An already Running service only logs here. The loop below is
                            // skipped, and the branch ends with "has started" and exit code 0.
                            if (optdsvc.Status == ServiceControllerStatus.Running)
                            {
                                logger.Write(TraceLevel.Verbose, "SVC_START", optdsvc.DisplayName + "  already started");
                            }

                            while (optdsvc.Status != ServiceControllerStatus.Running)
                            {

                                // When the service is not StartPending, the code first waits up to
                                // 15 seconds for it to reach StartPending on its own. The empty
                                // catch swallows that wait's timeout, so Start is still sent
                                // afterwards.
                                if (optdsvc.Status != ServiceControllerStatus.StartPending)
                                {                                        
                                    try
                                    {
                                        logger.Write(TraceLevel.Error, "SVC_START", "Wait begins 15 seconds.");
                                        optdsvc.WaitForStatus(ServiceControllerStatus.StartPending, new TimeSpan(0, 0, 15));
                                        logger.Write(TraceLevel.Error, "SVC_START", "Wait ends.");
                                    }catch
                                    { }

                                    logger.Write(TraceLevel.Verbose, "SVC_START", "Sending Start Cmd.");                                    
                                    // Exceptions from Start are logged rather than returned, so
                                    // the Running wait and the status check below still decide the
                                    // result.
                                    try
                                    {
                                        optdsvc.Start();
                                    }
                                    catch (Exception ex)
                                    {
                                        logger.Write(TraceLevel.Verbose, "SVC_START", "Exception: " + ex.GetBaseException());
                                    }
                                    
                                }
                               
                                try
                                {
                                    // A timeout or other exception from this wait is only logged,
                                    // and the status check that follows decides whether to try
                                    // again.
                                    optdsvc.WaitForStatus(ServiceControllerStatus.Running, startTimeout);
                                }
                                catch (Exception ex)
                                {
                                    logger.Write(TraceLevel.Verbose, "SVC_START", "Exception: " + ex.GetBaseException());
                                }

                                if (optdsvc.Status != ServiceControllerStatus.Running)
                                {
                                    // This uses the same two-round budget as STOP. The first
                                    // failed round drops retry to 1 and loops, and the second
                                    // drops it to 0 and returns -4.
                                    retry--;
                                    if (retry <= 0)
                                    {
                                        logger.Write(TraceLevel.Verbose, "SVC_START",optdsvc.DisplayName + "  has not started");
                                        return -4;
                                    }
                                }

                            }
                            logger.Write(TraceLevel.Verbose, "SVC_START",optdsvc.DisplayName + "  has started");
                            break;
                        }
                   
                    //Restart the service    
                    case "RESTART":
                        {
                                                       
                            // Only a Running service is stopped first, and any other status,
                            // including Stopped, goes straight to Start. A running service that
                            // cannot be stopped returns -9.
                            if (optdsvc.Status == ServiceControllerStatus.Running)
                            {
                                if (optdsvc.CanStop)
                                {    
                                    
                                    optdsvc.Stop();
                                    optdsvc.WaitForStatus(ServiceControllerStatus.Stopped, stopTimeout);
                                      
                                }
                                else
                                {

                                    logger.Write(TraceLevel.Verbose, "SVC_RESTART", optdsvc.DisplayName + "  cannot be stopped.");
                                    return -9;

                                }
                            }

                            // Unlike START, this path has no retry and no local catch. An
                            // exception from Start, or a wait that times out, ends in the outer
                            // catch with -12, while a status other than Running afterwards gives
                            // -7.
                            optdsvc.Start();
                            optdsvc.WaitForStatus(ServiceControllerStatus.Running, startTimeout);

                            if ( optdsvc.Status != ServiceControllerStatus.Running)
                            {
                                logger.Write(TraceLevel.Verbose, "SVC_RESTART",optdsvc.DisplayName + "  has not restarted");
                                return -7;

                            }
                            logger.Write(TraceLevel.Verbose, "SVC_RESTART",optdsvc.DisplayName + "  has restarted");
                            break;
                        }
                    //Invalid inputArgs   
                    default:
                        {
                            // Any first argument other than START, STOP or RESTART, after
                            // upper-casing, returns -11.
                            logger.Write(TraceLevel.Verbose, "SVC_MAIN", "** Invalid argument **");
                            return -11;
                      
                        }
                  
                }
            } 
            catch (Exception ex)
            {
                // This catches failures not handled inside a branch, such as a missing argument or
                // a timed-out wait in STOP or RESTART, and returns -12.
                logger.Write(TraceLevel.Verbose, "SVC_MAIN", "Exception:"+ ex.GetBaseException());
                return -12;
            }
            // This is reached only through a branch's break, that is, after a completed stop,
            // start or restart.
            logger.Write(TraceLevel.Verbose, "SVC_MAIN", "Execution Completed");
            return 0;
        }        
    }
}
