/*
 * Manages the Windows service named by Info.ServiceName. Existence and status checks query the
 * service control manager, and install and uninstall go through the framework installer classes.
 * Start and stop wait up to Timeout_Sec for the target status. Install and Start also scan the
 * process list for Info.ProcessName, so a matching process returns a separate code instead of
 * starting the service. Methods return numeric state codes, with 0 meaning the action was done,
 * and rethrow any exception.
 */
using System;
using System.Configuration.Install;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Reflection;

namespace WebApiCtrl
{
	public class ServiceControl  
	{ 
		/// <summary>
		/// Seconds that start and stop wait; multiplied by 1000 gives a 30000 ms TimeSpan.
		/// </summary>
		static int Timeout_Sec = 30;
		static public bool IsServiceExisted()
		{
			ServiceController[] services = ServiceController.GetServices();
			foreach (ServiceController sc in services)
			{
				if (sc.ServiceName == Info.ServiceName) return true;
			}
			return false; 
		}
		static public bool IsServiceRunning()
		{ 
			ServiceController[] services = ServiceController.GetServices();
			foreach (ServiceController sc in services)
			{
				if (sc.ServiceName == Info.ServiceName)
				{
					// A StartPending service counts as running here.
					if(sc.Status == ServiceControllerStatus.Running || sc.Status == ServiceControllerStatus.StartPending)
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Builds the installer chain in code: the service runs as LocalSystem with automatic
		/// start. Passing false removes it instead.
		/// </summary>
		static public void ConfigService(bool install)
		{ 
			TransactedInstaller ti = new TransactedInstaller();  
			ServiceProcessInstaller spi = new ServiceProcessInstaller(); 
			spi.Account = ServiceAccount.LocalSystem;  
			ti.Installers.Add(spi);
			ServiceInstaller si = new ServiceInstaller();  
			si.ServiceName = Info.ServiceName; 
			si.StartType = ServiceStartMode.Automatic; 
			ti.Installers.Add(si);
            
			// Quoting the entry assembly path keeps paths with spaces intact. The service manager
			// then launches the exe with a /service argument.
			string path = String.Format("\"{0}\" /service", Assembly.GetEntryAssembly().Location);
 			ti.Context = new InstallContext();
			ti.Context.Parameters["assemblypath"] = path;
			if(install)
			{  
				ti.Install(new Hashtable()); 
			}
			else
			{
				ti.Uninstall(null); 
			}
		}

		/// <summary>
		/// Returns 2 if the service already exists and is running or start pending, or 1 if it
		/// merely exists. Otherwise it installs and commits from FilePath, then starts the service
		/// and returns 0.
		/// </summary>
		static public int Install(string FilePath)
		{
			try
			{
				using (ServiceController sc = new ServiceController(Info.ServiceName))
				{
					if(IsServiceExisted())
					{
						if(sc.Status == ServiceControllerStatus.Running || sc.Status == ServiceControllerStatus.StartPending)
							return 2;//服务正在运行 
						return 1;//服务已经安装
					}
					else
					{
						IDictionary savedState = new Hashtable(); 
						System.Configuration.Install.AssemblyInstaller ins = new System.Configuration.Install.AssemblyInstaller(); 
						try
						{ 
							ins.UseNewContext = true;
							ins.Path = FilePath;
							ins.Install(savedState); 
							ins.Commit(savedState); 
							System.TimeSpan timeout = System.TimeSpan.FromMilliseconds(1000 * Timeout_Sec); 
							// The service stays installed but unstarted when a process named
							// Info.ProcessName already exists; this path returns 3.
							if(IsRunning())
								return 3;//服务已经在运行
							sc.Start();
							// If Running is not reached within the timeout, WaitForStatus throws,
							// and the catch below prints and rethrows it.
							sc.WaitForStatus(ServiceControllerStatus.Running, timeout);
						} 
						catch(Exception e)
						{
							System.Console.WriteLine(e.ToString());
							throw;
						} 
					} 
				}
			}
			catch (Exception)
			{ 
				throw;
			}
			return 0;//安装成功
		}

		/// <summary>
		/// Runs the assembly's uninstall only when the service exists; returns 1 when there is
		/// nothing to remove.
		/// </summary>
		static public int Uninstall(string FilePath)
		{ 
			try
			{
				using (ServiceController sc = new ServiceController(Info.ServiceName))
				{
					if(IsServiceExisted())
					{ 
						IDictionary savedState = new Hashtable();
						System.Configuration.Install.AssemblyInstaller ins = new System.Configuration.Install.AssemblyInstaller();
						ins.UseNewContext = true;
						ins.Path = FilePath;
						ins.Uninstall(savedState);  
						ins.Dispose();
					}
					else
					{
						return 1;//服务已经删除
					}
				}
			}
			catch (Exception)
			{ 
				throw;
			}
			return 0;//卸载成功
		}
		static public int Start()
		{

			try
			{
				using (ServiceController sc = new ServiceController(Info.ServiceName))
				{
					if(IsServiceExisted())
					{
						if(sc.Status != ServiceControllerStatus.Running && sc.Status != ServiceControllerStatus.StartPending)
						{	
							// A stopped service is not started while a process with the same name
							// is already alive.
							if(IsRunning())
								return 1;//已经启动
							System.TimeSpan timeout = System.TimeSpan.FromMilliseconds(1000 * Timeout_Sec); 
							sc.Start();
							sc.WaitForStatus(ServiceControllerStatus.Running, timeout);
						}
						else
						{
							return 2;//服务正在运行或启动
						} 
					}
					else
					{
						return 3;//找不到服务程序
					}
				}
			}
			catch (Exception)
			{
				throw;
			}
			return 0;
		}
		/// <summary>
		/// Returns 1 when the service is already stopped or stopping, 2 when it does not exist, and
		/// 0 after the stop completes.
		/// </summary>
		static public int Stop()
		{ 
			try
			{
				using (ServiceController sc = new ServiceController(Info.ServiceName))
				{
					if(IsServiceExisted())
					{
						if(sc.Status != ServiceControllerStatus.Stopped && sc.Status != ServiceControllerStatus.StopPending)
						{   
							System.TimeSpan timeout = System.TimeSpan.FromMilliseconds(1000 * Timeout_Sec); 
							sc.Stop();
							sc.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
						}
						else
						{
							return 1;//服务已经停止
						}
					}
					else
					{
						return 2;//找不到服务程序
					}
				}
			}
			catch (Exception)
			{
				throw;
			}
			return 0;
		}
		/// <summary>
		/// Matches exact, case-sensitive process names, which carry no ".exe" suffix. Any single
		/// match is enough.
		/// </summary>
		static public bool IsRunning()
		{
			Process[] allProcess = Process.GetProcesses();
			for (int i = 0; i < allProcess.Length; ++i)
			{
				if (allProcess[i].ProcessName == Info.ProcessName)
				{
					return true;
				}
			}
			return false;
		}
	}
} 
