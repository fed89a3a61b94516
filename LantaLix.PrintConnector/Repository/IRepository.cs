/*
 * Storage contract for virtual printers, their actions and output paths, licence activation state,
 * and SMTP mailer settings. Printers load as one list. SaveAction and SavePath return the stored
 * object, and a path is attached to an action by its Guid. SavePrinter takes the current name and
 * a new one.
 */
using LantaLix.PrintConnector.Model;
using System;
using System.Collections.Generic;

namespace LantaLix.PrintConnector.Repository
{
	public interface IRepository
	{
		List<VirtualPrinter> LoadPrinters();

		bool ActivateLicence(string product, string email, Guid licenseKey);

		bool IsLicensed(string product);

		bool DeactivateLicence();

		VirtualPrinterAction SaveAction(string printerName, VirtualPrinterAction action);

		OutputPath SavePath(Guid actionId, OutputPath outputPath);

		void DeletePrinter(string name);

		void DeleteAction(Guid id);

		void DeletePath(Guid id);

		void SavePrinter(string name, string newPrinterName, string smtpAddress, int smtpPort, string smtpUsername, string smtpPassword, string fileNamePattern, bool useSSL, bool isSmtp, bool isSilent);

		SmtpMailer GetMailer();

		void SaveSettings(SmtpMailer mailer);
	}
}
