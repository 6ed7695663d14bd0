/*
 * Exposes mail data from two MailContainer fields: MailDict reads one container and Mails reads
 * the other, so each property needs its own container to be set.
 */
using System.Collections.Generic;
using Shark;

public class MailManager
{
    private MailContainer m_MailContainerForPlayer;
    private MailContainer m_MailContainerForMails;
    public Dictionary<long, List<MailUnit>> MailDict
    {
        get
        {
            return m_MailContainerForMails.MailDict;
        }
    }
    public List<MailUnit> Mails
    {
        get
        {
            return m_MailContainerForPlayer.Mails;
        }
    }

    public void OpenMail(long PlayerId, long MailGuid)
    {
    }
}
