/*
 * Implements the collaborative messaging contract on the client side by passing calls to a proxy
 * contract, which is built from the factory on first use and kept in a field. Several methods log
 * proxy failures and rethrow them wrapped in VALVIDEXMetierException, while others let proxy
 * exceptions through unchanged. Sending a message takes several steps: the message is created
 * remotely, then each attachment file is uploaded as a stream and registered, and then one last
 * call covers all the attachments together. Downloading copies each remote attachment stream into
 * a local folder, and every target name must resolve inside that folder.
 */
using System;
using System.Collections.Generic;
using System.IO;

using VALVIDEX.Framework.Commun.Modeles;
using VALVIDEX.Framework.Commun.Outils;
using VALVIDEX.Framework.Metier;
using VALVIDEX.Framework.Supervision.Diagnostics;
using VALVIDEX.Framework.Supervision.Exceptions;

using VALVIDEX.Global.Metier.Contrats.Collaboratif;
using VALVIDEX.Global.Metier.Contrats.Upload;
using VALVIDEX.Global.Metier.Modeles.Collaboratif;
using VALVIDEX.Global.Metier.Modeles.Dispatching;
using VALVIDEX.Global.Metier.Modeles.Reference;

using IMetierContratBase = VALVIDEX.Framework.Metier.IMetierContratBase;

namespace VALVIDEX.Collaboratif.Metier.Services
{
	/// <summary>
	/// Service Collaboratif
	/// </summary>
	public class ServiceCollaboratif : ICollaboratifMetierContrat
	{
		/// <summary>
		/// Service dédié au transfert es messages inetr et intra etudes
		/// </summary>
		private IMetierContratBase _serviceProxyCollaboratif;
		/// <summary>
		/// The proxy is created on the first read and reused after that; the cast requires the
		/// factory's result to implement ICollaboratifMetierProxyContrat.
		/// </summary>
		private ICollaboratifMetierProxyContrat ServiceProxyCollaboratif
		{
			get
			{
				if (_serviceProxyCollaboratif == null)
				{
					_serviceProxyCollaboratif = VALVIDEX.Global.Metier.Contrats.MetierFabrique.CreerContrat<ICollaboratifMetierProxyContrat>();
				}
				return (ICollaboratifMetierProxyContrat)_serviceProxyCollaboratif;
			}
		}
		#region ICollaboratifMetierContrat Members

		/// <summary>
		/// Reports success without checking anything.
		/// </summary>
		bool IMetierContratBase.TesterAssembly()
		{
			return true;
		}

		/// <summary>
		/// Returns false when creating the message fails or the final grouped call returns false; a
		/// failure on a single attachment throws instead. The message is passed by ref, and its
		/// IdMessage is read back after the first call and copied onto each attachment.
		/// </summary>
		bool ICollaboratifMetierContratClient.InsererMessage(InfoCabinet pInfoCabinet, ref ClbMessage pMessage)
		{
			bool result = false;
			FileInfo _fichierAConstruire = null;
			try
			{
				//Premier appel pour creer le message
				if (ServiceProxyCollaboratif.InsererMessage(pInfoCabinet, ref pMessage))
				{
					result = true;
					if (pMessage.pListePiecesJointes.Count > 0)
					{
						//Deuxième appel pour le transfert des pièces jointes
						//Ajout de chaque pièce jointe
						foreach (ClbPieceJointe item in pMessage.pListePiecesJointes)
						{
							// Reset for each attachment; a false result throws just below, so the
							// loop finishes only when every attachment was registered.
							result = false;
							_fichierAConstruire = new FileInfo(item.NomComplet);

							//pour le détail pour l'état de lecture seule, on enleve l'état sinon, stream refuse de lire le fichier
							if (_fichierAConstruire.IsReadOnly)
							{
								// The attribute is cleared on the file on disk and is not restored
								// afterwards.
								_fichierAConstruire.IsReadOnly = false;
							}

							item.IdMessage = pMessage.IdMessage;

							// Because only a FileMode is given, FileStream opens the file for read
							// and write, so a read-only file would fail here without the change
							// above.
							using (Stream monStream = new FileStream(item.NomComplet, FileMode.Open))
							{
								//Taille du flux
								long _longueurBuffer = monStream.Length;
								// Uploader fills this with the name under which the stream was
								// sent; it is passed to the proxy together with the stream length
								// taken before the upload.
								string nomfichier;
								//Envoi du flux par buffer
								UploadOutil.Uploader(pInfoCabinet, monStream, out nomfichier);

								//Chargement du message plus le flux
								result = ServiceProxyCollaboratif.InsererPieceJointe(pInfoCabinet, item, nomfichier, _longueurBuffer);

								if (!result)
								{
									throw new VALVIDEXMetierException("Problème lors de l'ajout des pièces jointes!");
								}
							}
						}

						// The grouped call runs only after every attachment has been uploaded and
						// registered.
						if (result)
						{
							result = ServiceProxyCollaboratif.InsererPiecesJointes(pInfoCabinet, pMessage);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure, including one from a single attachment, is logged and wrapped, so
				// callers only see VALVIDEXMetierException; the message and attachments already
				// sent are not rolled back.
				Loggers.Default.Error("ServiceServeurCollaboratif.InsererMessage(pMessage)", ex);
				throw new VALVIDEXMetierException("ServiceServeurCollaboratif.InsererMessage", ex);
			}

			// Stays false when the remote insertion of the message returns false; with no
			// attachments it is true once the message was created.
			return result;
		}

		/// <summary>
		/// Downloads each attachment and sets its NomComplet to the local file written. When
		/// pDestination is null or empty, it is derived from the first item only and then reused:
		/// for NomGed "x\doc.pdf" it becomes &lt;temp&gt;\MessagesVALVIDEX\x. A rooted NomGed
		/// replaces the temp part, because Path.Combine returns it as is.
		/// </summary>
		bool ICollaboratifMetierContrat.RecupererListeFluxPieceJointe(InfoCabinet pInfoCabinet, string pDestination, List<ClbPieceJointe> pListePieceJointe)
		{
			bool result = false;
			try
			{
				// A null list throws, and the exception is wrapped below; an empty list returns
				// true without any remote call.
				foreach (ClbPieceJointe item in pListePieceJointe)
				{
					using (RemotingStream itemRemotingStream = this.ServiceProxyCollaboratif.RecupererFluxPieceJointe(pInfoCabinet, item))
					{
						if (String.IsNullOrEmpty(pDestination))
						{
							pDestination = Path.GetDirectoryName(Path.Combine(Path.Combine(Path.GetTempPath(), "MessagesVALVIDEX"), item.NomGed));
						}

						if (!Directory.Exists(pDestination))
						{
							Directory.CreateDirectory(pDestination);
						}

						// FileMode.Create overwrites an existing file, so two attachments with the
						// same NomCourt end up as one file.
						using (FileStream monStreamDestination = new FileStream(CombinerDansDossier(pDestination, item.NomCourt), FileMode.Create))
						{
							item.NomComplet = monStreamDestination.Name;

							//Copie en local du document stocké par GED
							itemRemotingStream.Copier(monStreamDestination);
						}
					}
				}

				// Failures always throw, so the method returns only true.
				result = true;
			}
			catch (Exception ex)
			{
				Loggers.Default.Error("ServiceCollaboratif.RecupererFluxPiecesJointes(pListePiecesJointes)", ex);
				throw new VALVIDEXMetierException("ServiceCollaboratif.RecupererFluxPiecesJointes", ex);
			}

			return result;
		}

		/// <summary>
		/// Resolves both paths to full form and accepts the result only when it lies inside the
		/// folder. For folder C:\tmp, the name "sub\a.pdf" gives C:\tmp\sub\a.pdf and is accepted,
		/// while "..\a.pdf" gives C:\a.pdf and throws. An empty name resolves to the folder itself,
		/// which lacks the trailing separator, so it is rejected.
		/// </summary>
		private static string CombinerDansDossier(string pDossier, string pNom)
		{
			string dossier = Path.GetFullPath(pDossier);
			string chemin = Path.GetFullPath(Path.Combine(dossier, pNom));
			// The trailing separator stops a sibling such as C:\tmp2 from matching C:\tmp; the
			// comparison ignores case.
			string prefixe = dossier.EndsWith(Path.DirectorySeparatorChar.ToString()) ? dossier : dossier + Path.DirectorySeparatorChar;

			if (!chemin.StartsWith(prefixe, StringComparison.OrdinalIgnoreCase))
			{
				throw new VALVIDEXMetierException("Nom de pièce jointe invalide : " + pNom);
			}

			return chemin;
		}

		/// <summary>
		/// Calls from here to ValiderTraitement go straight to the proxy, with no logging or
		/// wrapping, so the proxy's own exceptions reach the caller.
		/// </summary>
		List<ClbMessage> ICollaboratifMetierContratClient.RecupererMessages(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, ClbTransfertValeur? pTypeTransfert)
		{
			return ServiceProxyCollaboratif.RecupererMessages(pInfoCabinet, pReferenceTechnique, pTypeTransfert);
		}

		bool ICollaboratifMetierContratClient.SupprimerMessages(InfoCabinet pInfoCabinet, List<ClbMessage> pListeMessages)
		{
			return this.ServiceProxyCollaboratif.SupprimerMessages(pInfoCabinet, pListeMessages);
		}

		bool ICollaboratifMetierContratClient.SupprimerMessage(InfoCabinet pInfoCabinet, int pIdMessage)
		{
			return this.ServiceProxyCollaboratif.SupprimerMessage(pInfoCabinet, pIdMessage);
		}

		bool ICollaboratifMetierContratClient.ValiderTraitement(InfoCabinet pInfoCabinet, int pIdMessage, DateTime? pDateTraitement)
		{
			return this.ServiceProxyCollaboratif.ValiderTraitement(pInfoCabinet, pIdMessage, pDateTraitement);
		}

		/// <summary>
		/// Logs the three arguments through the format string before wrapping the failure.
		/// </summary>
		Dictionary<string, ClbCompteTransfert> ICollaboratifMetierContratClient.RecupererNombreTransfert(InfoCabinet pInfoCabinet, ReferenceTechnique pReferenceTechnique, CLbEmetteurValeur pTypeEmetteur)
		{
			try
			{
				return ServiceProxyCollaboratif.RecupererNombreTransfert(pInfoCabinet, pReferenceTechnique, pTypeEmetteur);
			}
			catch (Exception ex)
			{
				Loggers.Default.Error(ex, "ServiceCollaboratif.RecupererNombreTransfert({0}, {1}, {2})", pInfoCabinet, pReferenceTechnique, pTypeEmetteur);
				throw new VALVIDEXMetierException("ServiceCollaboratif.RecupererNombreTransfert", ex);
			}
		}
		/// <summary>
		/// Wraps the proxy's result in a new RemotingStream on each call; it is disposable, as the
		/// using block in RecupererListeFluxPieceJointe shows.
		/// </summary>
		RemotingStream ICollaboratifMetierContratClient.InsererPieceJointe(InfoCabinet pInfoCabinet, ClbPieceJointe pPieceJointe)
		{
			return new RemotingStream(ServiceProxyCollaboratif.InsererPieceJointe(pInfoCabinet, pPieceJointe));
		}

		bool ICollaboratifMetierContratClient.InsererPiecesJointes(InfoCabinet pInfoCabinet, ClbMessage pMessage)
		{
			return ServiceProxyCollaboratif.InsererPiecesJointes(pInfoCabinet, pMessage);
		}

		/// <summary>
		/// Same wrapping as InsererPieceJointe, used here for reading an attachment's content.
		/// </summary>
		RemotingStream ICollaboratifMetierContratClient.RecupererFluxPieceJointe(InfoCabinet pInfoCabinet, ClbPieceJointe pPieceJointe)
		{
			return new RemotingStream(ServiceProxyCollaboratif.RecupererFluxPieceJointe(pInfoCabinet, pPieceJointe));

		}
		#endregion

		#region ICollaboratifMetierContratClient Members

		/// <summary>
		/// Methods in this region log their arguments and rethrow any proxy failure as
		/// VALVIDEXMetierException.
		/// </summary>
		List<ClbMailInfos_Reference> ICollaboratifMetierContratClient.RecupererListeReferences_Utilisateur(int pID_Utilisateur)
		{
			try
			{
				return ServiceProxyCollaboratif.RecupererListeReferences_Utilisateur(pID_Utilisateur);
			}
			catch (Exception ex)
			{
				Loggers.Default.Error(ex, "ServiceCollaboratif.RecupererListeReferences_Utilisateur({0})", pID_Utilisateur);
				throw new VALVIDEXMetierException("ServiceCollaboratif.RecupererListeReferences_Utilisateur", ex);
			}
		}

		List<ClbMailInfos_Utilisateur> ICollaboratifMetierContratClient.RecupererListeUtilisateursInternes_Reference(ReferenceTechnique pReferenceTechnique)
		{
			try
			{
				return ServiceProxyCollaboratif.RecupererListeUtilisateursInternes_Reference(pReferenceTechnique);
			}
			catch (Exception ex)
			{
				Loggers.Default.Error(ex, "ServiceCollaboratif.RecupererListeUtilisateursInternes_Reference({0})", pReferenceTechnique.Nom);
				throw new VALVIDEXMetierException("ServiceCollaboratif.RecupererListeUtilisateursInternes_Reference", ex);
			}
		}

		/// <summary>
		/// This overload sends a whole dictionary of per-key reference lists in a single proxy
		/// call.
		/// </summary>
		bool ICollaboratifMetierContratClient.MiseAJoursNotifications(Dictionary<int, List<ClbMailInfos_Reference>> pDictionnaireNotification)
		{
			try
			{
				return ServiceProxyCollaboratif.MiseAJoursNotifications(pDictionnaireNotification);
			}
			catch (Exception ex)
			{
				Loggers.Default.Error("ServiceCollaboratif.MiseAJoursNotifications(pDictionnaireNotification)", ex);
				throw new VALVIDEXMetierException("ServiceCollaboratif.MiseAJoursNotifications", ex);
			}
		}
		/// <summary>
		/// This overload updates the notifications of one technical reference for the given users.
		/// </summary>
		bool ICollaboratifMetierContratClient.MiseAJoursNotifications(ReferenceTechnique pReferenceTech, List<ClbMailInfos_Utilisateur> pListeUtilisateurs)
		{
			try
			{
				return ServiceProxyCollaboratif.MiseAJoursNotifications(pReferenceTech, pListeUtilisateurs);
			}
			catch (Exception ex)
			{
				Loggers.Default.Error(ex, "ServiceCollaboratif.MiseAJoursNotifications({0}, pListeUtilisateurs)", pReferenceTech);
				throw new VALVIDEXMetierException("ServiceCollaboratif.MiseAJoursNotifications", ex);
			}
		}
		#endregion
	}
}
