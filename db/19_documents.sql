-- Documents of the raw-material store: arrivals (VidDoc 1) and disposals (VidDoc 2) of
-- 010 Pririrex.Document._Document through 004 dataBaseConnect.createDA_DocCaption / createDA_DocString,
-- their invoices (010 Document.frmPrintInvoiceArrival, frmBeforePrintingInvoice, frmBeforePrintingInvTr)
-- and the arrival price register (010 Document.fArrivedGoodsReport).
-- Procedures as functions. Tables: tbDocCaption, tbDocString, tbRecipient,
-- tbGoals, tbInvoiceIssue (020_tables_technolog.sql), tbGrOper, tbPredpr, tbMol (010_tables_main.sql).
-- A line of group 99, or of group 93 subgroup 0, is tare (packaging); the rest is raw material.

-- dbo.SelGrOperTechnolog: the operation groups of a kind of document, id and name.
CREATE FUNCTION SelGrOperTechnolog(VidDoc int, CODE_WAREHOUSE int DEFAULT NULL, ID_DEIST varchar DEFAULT NULL)
RETURNS TABLE(IdGrOper smallint, NameGrOper varchar) LANGUAGE sql STABLE AS $$
    SELECT g.IdGrOper, g.NameGrOper::varchar FROM tbGrOper g
    WHERE g.VidDoc = SelGrOperTechnolog.VidDoc ORDER BY g.IdGrOper
$$;

-- dbo.selDocCaption: the headers of a store's documents of one kind and operation group dated within
-- the period (whole days); @ValueOut = the group's behaviour (tbGrOper.TypeGrOper), 0 when unknown.
CREATE FUNCTION selDocCaption(INOUT ValueOut int DEFAULT NULL, KodSkl int DEFAULT NULL, VidDoc tinyint DEFAULT NULL,
    IdGrOper smallint DEFAULT NULL, BegDate timestamp DEFAULT NULL, EndDate timestamp DEFAULT NULL,
    OUT rs refcursor) LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    SELECT g.TypeGrOper INTO ValueOut FROM tbGrOper g WHERE g.IdGrOper = selDocCaption.IdGrOper;
    ValueOut := coalesce(ValueOut, 0);
    OPEN rs FOR
        SELECT d.IdDoc, d.NumDoc, d.DateDoc, d.IdGrOper, d.NumOtch::smallint AS NumOtch, d.DateOtch,
               p.namePredprShort, d.IdPredpr, d.KodSkl, d.VidDoc, d.Itogo, d.ItogoTov, d.ItogoTar,
               d.ItogoTovR, d.ItogoTarR
        FROM tbDocCaption d LEFT JOIN tbPredpr p ON p.IdPredpr = d.IdPredpr
        WHERE d.KodSkl = selDocCaption.KodSkl AND d.VidDoc = selDocCaption.VidDoc
          AND d.IdGrOper = selDocCaption.IdGrOper
          AND d.DateDoc >= date_trunc('day', selDocCaption.BegDate)
          AND d.DateDoc < date_trunc('day', selDocCaption.EndDate) + interval '1 day'
        ORDER BY d.DateDoc, d.NumDoc, d.IdDoc;
END $$;

-- dbo.inssDocCaption: a new header; RETURN = its IdDoc.
CREATE FUNCTION inssDocCaption(DateDoc timestamp DEFAULT NULL, NumDoc int DEFAULT NULL, VidDoc tinyint DEFAULT NULL,
    KodSkl int DEFAULT NULL, IdGrOper smallint DEFAULT NULL, NumOtch int DEFAULT NULL, DateOtch timestamp DEFAULT NULL,
    IdPredpr int DEFAULT NULL) RETURNS int LANGUAGE sql AS $$
    INSERT INTO tbDocCaption (DateDoc, NumDoc, VidDoc, KodSkl, IdGrOper, NumOtch, DateOtch, IdPredpr)
    VALUES (coalesce(inssDocCaption.DateDoc, date_trunc('day', localtimestamp)), inssDocCaption.NumDoc,
            inssDocCaption.VidDoc, inssDocCaption.KodSkl, inssDocCaption.IdGrOper, inssDocCaption.NumOtch,
            inssDocCaption.DateOtch, coalesce(inssDocCaption.IdPredpr, -1))
    RETURNING IdDoc
$$;

-- dbo.updDocCaption: changes a header's date, number, counterparty and group; RETURN = its IdDoc.
CREATE FUNCTION updDocCaption(DateDoc timestamp DEFAULT NULL, NumDoc int DEFAULT NULL, IdPredpr smallint DEFAULT NULL,
    IdGrOper smallint DEFAULT NULL, IdDoc int DEFAULT NULL) RETURNS int LANGUAGE sql AS $$
    UPDATE tbDocCaption d SET DateDoc = coalesce(updDocCaption.DateDoc, d.DateDoc),
        NumDoc = coalesce(updDocCaption.NumDoc, d.NumDoc), IdPredpr = coalesce(updDocCaption.IdPredpr, d.IdPredpr),
        IdGrOper = coalesce(updDocCaption.IdGrOper, d.IdGrOper)
    WHERE d.IdDoc = updDocCaption.IdDoc
    RETURNING d.IdDoc
$$;

-- dbo.delDocCaption: deletes a document with its lines and invoices.
CREATE FUNCTION delDocCaption(IdDoc int DEFAULT NULL) RETURNS int LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    DELETE FROM tbInvoiceIssue i WHERE i.ID_DOC = delDocCaption.IdDoc;
    DELETE FROM tbDocString s WHERE s.IdDoc = delDocCaption.IdDoc;
    DELETE FROM tbDocCaption d WHERE d.IdDoc = delDocCaption.IdDoc;
    RETURN 0;
END $$;

-- dbo.selDocString: the lines of the headers selDocCaption gives for the same arguments, with the
-- material's name, unit and group and its remains at the store on the document's date.
CREATE FUNCTION selDocString(KodSkl int DEFAULT NULL, VidDoc tinyint DEFAULT NULL, IdGrOper smallint DEFAULT NULL,
    BegDate timestamp DEFAULT NULL, EndDate timestamp DEFAULT NULL)
RETURNS TABLE(IdStr int, PNT int, NameSyrie varchar, KolF numeric, CenO numeric, CenRoz numeric, EdIz varchar,
    IdDoc int, Sertif varchar, KodGr tinyint, KodPGr tinyint, pnt_as_key int, Remains numeric, nds numeric,
    nacposr numeric, skidpokup numeric, nacobpit numeric, naltr numeric, skidpost numeric, nacopt numeric,
    cenpriobr numeric, DateDoc timestamp, CodeWarehouse int)
LANGUAGE sql STABLE AS $$
    SELECT s.IdStr, s.PNT, GetNameSyrie(s.PNT), s.KolF, coalesce(s.CenO, 0), s.CenRoz, e.EdIz::varchar, s.IdDoc,
           t.Sertif::varchar, coalesce(t.KodGr, 0)::tinyint, t.KodPGr, s.PNT,
           GetOstatok(NULL, d.KodSkl, s.PNT, d.DateDoc), coalesce(s.NDS, 0), coalesce(s.NacPosr, 0),
           coalesce(s.SkidPokup, 0), coalesce(s.NacObpit, 0), coalesce(s.NalTr, 0), coalesce(s.SkidPost, 0),
           coalesce(s.NacOpt, 0), s.CenPriobr, d.DateDoc, d.KodSkl
    FROM tbDocString s
    JOIN tbDocCaption d ON d.IdDoc = s.IdDoc
    LEFT JOIN SprTovar t ON t.PNT = s.PNT
    LEFT JOIN SprEdIz e ON e.EdIzID = t.EdIzID
    WHERE d.KodSkl = selDocString.KodSkl AND d.VidDoc = selDocString.VidDoc AND d.IdGrOper = selDocString.IdGrOper
      AND d.DateDoc >= date_trunc('day', selDocString.BegDate)
      AND d.DateDoc < date_trunc('day', selDocString.EndDate) + interval '1 day'
    ORDER BY s.IdDoc, s.IdStr
$$;

-- dbo.insDocString: a new line; @CenAvg is the average price (CenRoz). RETURN = its IdStr.
CREATE FUNCTION insDocString(IdDoc int DEFAULT NULL, PNT int DEFAULT NULL, KolF float DEFAULT NULL,
    CenO float DEFAULT NULL, CenAvg float DEFAULT NULL, KodSkl int DEFAULT NULL, IdGrOper smallint DEFAULT NULL,
    NDS numeric DEFAULT NULL, NalTr numeric DEFAULT NULL, SkidPost numeric DEFAULT NULL, NacPosr numeric DEFAULT NULL,
    NacOpt numeric DEFAULT NULL, SkidPokup numeric DEFAULT NULL, NacObpit numeric DEFAULT NULL,
    CenPriobr numeric DEFAULT NULL, DateDoc timestamp DEFAULT NULL, CODE_WAREHOUSE int DEFAULT NULL)
RETURNS int LANGUAGE sql AS $$
    INSERT INTO tbDocString (IdDoc, PNT, KolF, CenO, CenRoz, NDS, NalTr, SkidPost, NacPosr, NacOpt, SkidPokup,
        NacObpit, CenPriobr)
    VALUES (insDocString.IdDoc, insDocString.PNT, coalesce(insDocString.KolF, 0), insDocString.CenO,
        insDocString.CenAvg, insDocString.NDS, insDocString.NalTr, insDocString.SkidPost, insDocString.NacPosr,
        insDocString.NacOpt, insDocString.SkidPokup, insDocString.NacObpit, insDocString.CenPriobr)
    RETURNING IdStr
$$;

-- dbo.updDocString: changes a line (material, quantity, prices and percentages). RETURN = its IdStr.
CREATE FUNCTION updDocString(CenO float DEFAULT NULL, CenAvg float DEFAULT NULL, KolF float DEFAULT NULL,
    IdStr int DEFAULT NULL, KodSkl int DEFAULT NULL, PNT int DEFAULT NULL, NDS numeric DEFAULT NULL,
    NalTr numeric DEFAULT NULL, SkidPost numeric DEFAULT NULL, NacPosr numeric DEFAULT NULL,
    NacOpt numeric DEFAULT NULL, SkidPokup numeric DEFAULT NULL, NacObpit numeric DEFAULT NULL,
    CenPriobr numeric DEFAULT NULL, DateDoc timestamp DEFAULT NULL, CODE_WAREHOUSE int DEFAULT NULL,
    IdGrOper smallint DEFAULT NULL) RETURNS int LANGUAGE sql AS $$
    UPDATE tbDocString s SET PNT = coalesce(updDocString.PNT, s.PNT), KolF = coalesce(updDocString.KolF, s.KolF),
        CenO = updDocString.CenO, CenRoz = updDocString.CenAvg, NDS = updDocString.NDS, NalTr = updDocString.NalTr,
        SkidPost = updDocString.SkidPost, NacPosr = updDocString.NacPosr, NacOpt = updDocString.NacOpt,
        SkidPokup = updDocString.SkidPokup, NacObpit = updDocString.NacObpit, CenPriobr = updDocString.CenPriobr
    WHERE s.IdStr = updDocString.IdStr
    RETURNING s.IdStr
$$;

-- dbo.delDocString: deletes a line.
CREATE FUNCTION delDocString(IdStr int DEFAULT NULL) RETURNS int LANGUAGE sql AS $$
    DELETE FROM tbDocString s WHERE s.IdStr = delDocString.IdStr;
    SELECT 0
$$;

-- dbo.GetNumDocOtch: RETURN = the next number of a store's documents of a kind (1 for the first), or
-- with @DocOtch the next number of the store's report.
CREATE FUNCTION GetNumDocOtch(KodSkl int DEFAULT NULL, VidDoc smallint DEFAULT NULL, DocOtch boolean DEFAULT false)
RETURNS int LANGUAGE sql STABLE AS $$
    SELECT CASE WHEN coalesce(GetNumDocOtch.DocOtch, false)
                THEN (SELECT coalesce(max(d.NumOtch), 0) + 1 FROM tbDocCaption d WHERE d.KodSkl = GetNumDocOtch.KodSkl)
                ELSE (SELECT coalesce(max(d.NumDoc), 0) + 1 FROM tbDocCaption d
                      WHERE d.KodSkl = GetNumDocOtch.KodSkl AND d.VidDoc = GetNumDocOtch.VidDoc) END
$$;

-- dbo.CheckRemains_ExistingRawMaterial: the quantity of a material on hand at the store at the end of
-- the day (what may be issued).
CREATE FUNCTION CheckRemains_ExistingRawMaterial(CODE_STOCK int DEFAULT NULL, PNT int DEFAULT NULL,
    DATEDOC timestamp DEFAULT NULL, PNT_AS_KEY int DEFAULT NULL)
RETURNS TABLE(Remains numeric) LANGUAGE sql STABLE AS $$
    SELECT GetOstatok(NULL, CheckRemains_ExistingRawMaterial.CODE_STOCK,
                      coalesce(CheckRemains_ExistingRawMaterial.PNT, CheckRemains_ExistingRawMaterial.PNT_AS_KEY),
                      CheckRemains_ExistingRawMaterial.DATEDOC)
$$;

-- dbo.CheckRemains_ReturnToManufacturer: the quantity of a material that may go back to the suppliers:
-- what came from them (groups of behaviour 1) less what was returned (behaviour 2) up to the date, and
-- no more than is on hand.
CREATE FUNCTION CheckRemains_ReturnToManufacturer(CODE_STOCK int DEFAULT NULL, PNT int DEFAULT NULL,
    PNT_AS_KEY int DEFAULT NULL, DateDoc timestamp DEFAULT NULL)
RETURNS TABLE(Remains numeric) LANGUAGE sql STABLE AS $$
    SELECT greatest(least(
        (SELECT coalesce(sum(CASE g.TypeGrOper WHEN 1 THEN s.KolF ELSE -s.KolF END), 0)
         FROM tbDocString s JOIN tbDocCaption d ON d.IdDoc = s.IdDoc JOIN tbGrOper g ON g.IdGrOper = d.IdGrOper
         WHERE g.TypeGrOper IN (1, 2) AND d.KodSkl = CheckRemains_ReturnToManufacturer.CODE_STOCK
           AND s.PNT = coalesce(CheckRemains_ReturnToManufacturer.PNT, CheckRemains_ReturnToManufacturer.PNT_AS_KEY)
           AND d.DateDoc <= coalesce(CheckRemains_ReturnToManufacturer.DateDoc, localtimestamp)),
        GetOstatok(NULL, CheckRemains_ReturnToManufacturer.CODE_STOCK,
                   coalesce(CheckRemains_ReturnToManufacturer.PNT, CheckRemains_ReturnToManufacturer.PNT_AS_KEY),
                   CheckRemains_ReturnToManufacturer.DateDoc)), 0)
$$;

-- dbo.updCostRawMaterial: stores the raw-material and tare cost the document screen computed.
CREATE FUNCTION updCostRawMaterial(ID_DOC int DEFAULT NULL, COST_RAW_MATERIAL float DEFAULT 0,
    COST_PACKAGE float DEFAULT 0) RETURNS void LANGUAGE sql AS $$
    UPDATE tbDocCaption d SET ItogoTov = round(coalesce(updCostRawMaterial.COST_RAW_MATERIAL, 0)::numeric, 2),
        ItogoTar = round(coalesce(updCostRawMaterial.COST_PACKAGE, 0)::numeric, 2),
        Itogo = round(coalesce(updCostRawMaterial.COST_RAW_MATERIAL, 0)::numeric, 2)
              + round(coalesce(updCostRawMaterial.COST_PACKAGE, 0)::numeric, 2)
    WHERE d.IdDoc = updCostRawMaterial.ID_DOC
$$;

-- dbo.calcTotalStr: the totals of a document from its lines: quantity x price (ItogoTov raw material,
-- ItogoTar tare), the same at the average price (ItogoTovR, ItogoTarR), Itogo = both.
CREATE FUNCTION calcTotalStr(IdDoc int DEFAULT NULL, MODE int DEFAULT 0) RETURNS int LANGUAGE sql AS $$
    UPDATE tbDocCaption d SET ItogoTov = q.tov, ItogoTar = q.tar, ItogoTovR = q.tovr, ItogoTarR = q.tarr,
        Itogo = q.tov + q.tar
    FROM (SELECT
            round(coalesce(sum(CASE WHEN tare THEN 0 ELSE s.KolF * coalesce(s.CenO, 0) END), 0), 2) AS tov,
            round(coalesce(sum(CASE WHEN tare THEN s.KolF * coalesce(s.CenO, 0) ELSE 0 END), 0), 2) AS tar,
            round(coalesce(sum(CASE WHEN tare THEN 0 ELSE s.KolF * coalesce(s.CenRoz, s.CenO, 0) END), 0), 2) AS tovr,
            round(coalesce(sum(CASE WHEN tare THEN s.KolF * coalesce(s.CenRoz, s.CenO, 0) ELSE 0 END), 0), 2) AS tarr
          FROM (SELECT s.*, (t.KodGr = 99 OR (t.KodGr = 93 AND t.KodPGr = 0)) IS TRUE AS tare
                FROM tbDocString s LEFT JOIN SprTovar t ON t.PNT = s.PNT
                WHERE s.IdDoc = calcTotalStr.IdDoc) s) q
    WHERE d.IdDoc = calcTotalStr.IdDoc;
    SELECT 0
$$;

-- dbo.saveInvoice: records the invoice of a document (one per document and @TYPE: 0 consignment note,
-- 1 transport consignment note). A recipient or purchase goal typed by hand (id -1 with a text) joins
-- its list (tbRecipient / tbGoals) unless it is there already.
CREATE FUNCTION saveInvoice(ID_DOC int DEFAULT NULL, ISSUE_DATE timestamp DEFAULT NULL, NUM_INVOICE varchar DEFAULT NULL,
    SERIES varchar DEFAULT NULL, LETTER_OF_ATTORNEY varchar DEFAULT NULL, ID_RECIPIENT int DEFAULT NULL,
    RECIPIENT varchar DEFAULT NULL, GOAL int DEFAULT NULL, GOAL_OF_PURCHASING varchar DEFAULT NULL,
    ID_MOL int DEFAULT NULL, TYPE int DEFAULT 0, OWNERCAR varchar DEFAULT NULL, DRIVER varchar DEFAULT NULL,
    TYPE_TRANSPORT varchar DEFAULT NULL, NUMBERCAR varchar DEFAULT NULL) RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    v_recipient int := nullif(saveInvoice.ID_RECIPIENT, -1);
    v_goal int := nullif(saveInvoice.GOAL, -1);
BEGIN
    IF v_recipient IS NULL AND coalesce(trim(saveInvoice.RECIPIENT), '') <> '' THEN
        SELECT r.ID_RECIPIENT INTO v_recipient FROM tbRecipient r WHERE r.RECIPIENT = trim(saveInvoice.RECIPIENT);
        IF v_recipient IS NULL THEN
            INSERT INTO tbRecipient (RECIPIENT) VALUES (trim(saveInvoice.RECIPIENT)) RETURNING tbRecipient.ID_RECIPIENT INTO v_recipient;
        END IF;
    END IF;
    IF v_goal IS NULL AND coalesce(trim(saveInvoice.GOAL_OF_PURCHASING), '') <> '' THEN
        SELECT g.ID_GOAL INTO v_goal FROM tbGoals g WHERE g.GOAL = trim(saveInvoice.GOAL_OF_PURCHASING);
        IF v_goal IS NULL THEN
            INSERT INTO tbGoals (GOAL) VALUES (trim(saveInvoice.GOAL_OF_PURCHASING)) RETURNING tbGoals.ID_GOAL INTO v_goal;
        END IF;
    END IF;
    INSERT INTO tbInvoiceIssue AS i (ID_DOC, TYPE, ISSUE_DATE, NUM_INVOICE, SERIES, LETTER_OF_ATTORNEY, ID_RECIPIENT,
        ID_GOAL, ID_MOL, OWNERCAR, DRIVER, TYPE_TRANSPORT, NUMBERCAR)
    VALUES (saveInvoice.ID_DOC, coalesce(saveInvoice.TYPE, 0), saveInvoice.ISSUE_DATE, saveInvoice.NUM_INVOICE,
        saveInvoice.SERIES, saveInvoice.LETTER_OF_ATTORNEY, v_recipient, v_goal, saveInvoice.ID_MOL,
        saveInvoice.OWNERCAR, saveInvoice.DRIVER, saveInvoice.TYPE_TRANSPORT, saveInvoice.NUMBERCAR)
    ON CONFLICT ON CONSTRAINT tbInvoiceIssue_pkey DO UPDATE SET ISSUE_DATE = EXCLUDED.ISSUE_DATE, NUM_INVOICE = EXCLUDED.NUM_INVOICE,
        SERIES = EXCLUDED.SERIES, LETTER_OF_ATTORNEY = EXCLUDED.LETTER_OF_ATTORNEY, ID_RECIPIENT = EXCLUDED.ID_RECIPIENT,
        ID_GOAL = EXCLUDED.ID_GOAL, ID_MOL = EXCLUDED.ID_MOL, OWNERCAR = EXCLUDED.OWNERCAR, DRIVER = EXCLUDED.DRIVER,
        TYPE_TRANSPORT = EXCLUDED.TYPE_TRANSPORT, NUMBERCAR = EXCLUDED.NUMBERCAR;
END $$;

-- The requisites an invoice prints of one party (an enterprise, store or workshop of tbPredpr): its own
-- name and address, and those of its payer (IdPlat, the legal entity; itself when not given): UNN,
-- OKPO code, licence, account, the bank's code and name, director.
CREATE FUNCTION InvoiceParty(PartyId int)
RETURNS TABLE(idpredpr smallint, idplat smallint, idpredpraccount int, skladName varchar, enterprName varchar,
    stockNamePredprShort varchar, stockunn varchar, stockKodOKPO varchar, stockLic varchar, zipcode varchar,
    nametown varchar, StHoFl varchar, Rschet varchar, KodMFO varchar, bankNamePredpr varchar, dogovor varchar,
    FIODir varchar)
LANGUAGE sql STABLE AS $$
    SELECT p.IdPredpr::smallint, coalesce(pl.IdPredpr, p.IdPredpr)::smallint, coalesce(pl.IdPredpr, p.IdPredpr),
           coalesce(p.namePredprShort, '')::varchar, coalesce(p.namePredpr, p.namePredprShort, '')::varchar,
           coalesce(pl.namePredprShort, p.namePredprShort, '')::varchar, coalesce(pl.UNN, p.UNN, '')::varchar,
           coalesce(pl.KodOKPO, p.KodOKPO, '')::varchar, coalesce(pl.Lic, p.Lic, '')::varchar,
           coalesce(p.ZipCode, '')::varchar, coalesce(t.nameTown, '')::varchar, coalesce(p.StHoFl, '')::varchar,
           coalesce(pl.Rschet, p.Rschet, '')::varchar, coalesce(b.KodMFO, '')::varchar,
           coalesce(b.namePredpr, b.namePredprShort, '')::varchar, coalesce(p.Dogovor, pl.Dogovor, '')::varchar,
           coalesce(pl.FIODir, p.FIODir, '')::varchar
    FROM tbPredpr p
    LEFT JOIN tbPredpr pl ON pl.IdPredpr = p.IdPlat
    LEFT JOIN tbTown t ON t.IdTown = p.IdTown
    LEFT JOIN tbPredpr b ON b.IdPredpr = coalesce(pl.IdBank, p.IdBank)
    WHERE p.IdPredpr = InvoiceParty.PartyId
$$;

-- The goods of a document as the invoices print them: name and its parts, unit, quantity, price, VAT
-- rate and the percentages and purchase price of the line.
CREATE FUNCTION InvoiceGoods(DocId int)
RETURNS TABLE(name_raw_material varchar, vlajn numeric, jirn numeric, art varchar, sertif varchar, namecountry varchar,
    namePredprShort varchar, shortnameedizm varchar, kolf numeric, ceno numeric, vidup varchar, minup numeric,
    nds numeric, idoper smallint, naltr numeric, nacopt numeric, skidpost numeric, skidpokup numeric,
    cenpriobr numeric)
LANGUAGE sql STABLE AS $$
    SELECT rtrim(t.NameT)::varchar, coalesce(t.Vlajn, 0), coalesce(t.Jirn, 0), t.Art::varchar, t.Sertif::varchar,
           c.nameCountryShort::varchar, m.namePredprShort::varchar, coalesce(e.ShortNameEdIzm, e.EdIz)::varchar,
           s.KolF, coalesce(s.CenO, 0), t.VidUp::varchar, t.MinUp, coalesce(s.NDS, 0), d.IdGrOper,
           coalesce(s.NalTr, 0), coalesce(s.NacOpt, 0), coalesce(s.SkidPost, 0), coalesce(s.SkidPokup, 0),
           coalesce(s.CenPriobr, 0)
    FROM tbDocString s
    JOIN tbDocCaption d ON d.IdDoc = s.IdDoc
    JOIN SprTovar t ON t.PNT = s.PNT
    LEFT JOIN SprEdIz e ON e.EdIzID = t.EdIzID
    LEFT JOIN tbCountry c ON c.IdCountry = t.IdCountry
    LEFT JOIN tbPredpr m ON m.IdPredpr = t.IdPredpr
    WHERE s.IdDoc = InvoiceGoods.DocId
    ORDER BY s.IdStr
$$;

-- dbo.InvoiceReport: the consignment note of a document: the sender (the store), the recipient (the
-- document's counterparty), then the goods. The sender row also names the document's operation.
CREATE FUNCTION InvoiceReport(ID_DOC int DEFAULT NULL, ID_ENTERPR_SENDER int DEFAULT NULL,
    ID_ENTERPR_RECIPIENT int DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c1 refcursor; c2 refcursor; c3 refcursor;
BEGIN
    OPEN c1 FOR SELECT q.*, g.NameGrOper::varchar AS oper
        FROM InvoiceParty(InvoiceReport.ID_ENTERPR_SENDER) q
        LEFT JOIN tbDocCaption d ON d.IdDoc = InvoiceReport.ID_DOC LEFT JOIN tbGrOper g ON g.IdGrOper = d.IdGrOper;
    RETURN NEXT c1;
    OPEN c2 FOR SELECT q.enterprName, q.stockunn AS enterprunn, q.stockKodOKPO AS enterprKodOKPO,
            q.stockLic AS enterprLic, q.stockNamePredprShort, q.zipcode, q.nametown, q.StHoFl, q.Rschet,
            q.KodMFO, q.bankNamePredpr, q.dogovor, q.idplat, q.idpredpr
        FROM InvoiceParty(InvoiceReport.ID_ENTERPR_RECIPIENT) q;
    RETURN NEXT c2;
    OPEN c3 FOR SELECT * FROM InvoiceGoods(InvoiceReport.ID_DOC);
    RETURN NEXT c3;
END $$;

-- dbo.InvoiceArrivalReport: the same for an arrival: the sender is the supplier, the recipient the store.
CREATE FUNCTION InvoiceArrivalReport(ID_DOC int DEFAULT NULL, ID_ENTERPR_SENDER int DEFAULT NULL,
    ID_ENTERPR_RECIPIENT int DEFAULT NULL) RETURNS SETOF refcursor LANGUAGE plpgsql AS $$
DECLARE c refcursor;
BEGIN
    FOR c IN SELECT * FROM InvoiceReport(InvoiceArrivalReport.ID_DOC, InvoiceArrivalReport.ID_ENTERPR_SENDER,
                                         InvoiceArrivalReport.ID_ENTERPR_RECIPIENT) LOOP
        RETURN NEXT c;
    END LOOP;
END $$;

-- Whether an item is among the goods chosen for a report: the four comma lists run in step (n-th group
-- with the n-th subgroup, kind and item); the most detailed list given decides, none = all goods.
CREATE FUNCTION GoodsChosen(KodGr int, KodPGr int, KodVid int, PNT int, CODES_GROUPS varchar, CODES_SUBGR varchar,
    CODES_ASSORTMENT varchar, CODES_GOODS varchar) RETURNS boolean LANGUAGE plpgsql IMMUTABLE AS $$
DECLARE
    gr text[] := string_to_array(nullif(regexp_replace(coalesce(CODES_GROUPS, ''), '\s', '', 'g'), ''), ',');
    sg text[] := string_to_array(nullif(regexp_replace(coalesce(CODES_SUBGR, ''), '\s', '', 'g'), ''), ',');
    asr text[] := string_to_array(nullif(regexp_replace(coalesce(CODES_ASSORTMENT, ''), '\s', '', 'g'), ''), ',');
    gd text[] := string_to_array(nullif(regexp_replace(coalesce(CODES_GOODS, ''), '\s', '', 'g'), ''), ',');
BEGIN
    IF gd IS NOT NULL THEN
        RETURN PNT::text = ANY (gd);
    END IF;
    FOR i IN 1 .. coalesce(array_length(gr, 1), 0) LOOP
        IF gr[i]::int = KodGr
           AND (sg IS NULL OR sg[i]::int = KodPGr)
           AND (asr IS NULL OR asr[i]::int = KodVid) THEN
            RETURN true;
        END IF;
    END LOOP;
    RETURN gr IS NULL;
END $$;

-- dbo.CreateListArrivedGoodsReport: the register of arrival prices: every arrival line of the store in
-- the period (whole days) of the chosen goods, with its group, document, supplier, quantity, price,
-- VAT rate and amount.
CREATE FUNCTION CreateListArrivedGoodsReport(CODES_GROUPS varchar DEFAULT '', CODES_SUBGR varchar DEFAULT '',
    CODES_ASSORTMENT varchar DEFAULT '', CODES_GOODS varchar DEFAULT '', START_DATE timestamp DEFAULT NULL,
    END_DATE timestamp DEFAULT NULL, CODE_WAREHOUSE int DEFAULT NULL)
RETURNS TABLE(namegr varchar, datedoc timestamp, numdoc int, namepredpr varchar, pnt int, namet varchar,
    sort varchar, vlajn numeric, jirn numeric, ediz varchar, kolf numeric, price numeric, nds numeric, summa numeric)
LANGUAGE sql STABLE AS $$
    SELECT rtrim(g.NameGr)::varchar, d.DateDoc, d.NumDoc, p.namePredprShort::varchar, s.PNT, rtrim(t.NameT)::varchar,
           so.NameSort::varchar, t.Vlajn, t.Jirn, e.EdIz::varchar, s.KolF, coalesce(s.CenO, 0), coalesce(s.NDS, 0),
           round(s.KolF * coalesce(s.CenO, 0), 2)
    FROM tbDocString s
    JOIN tbDocCaption d ON d.IdDoc = s.IdDoc
    JOIN SprTovar t ON t.PNT = s.PNT
    LEFT JOIN SprGrup g ON g.KodGr = t.KodGr
    LEFT JOIN tbSort so ON so.IdSort = t.IdSort
    LEFT JOIN SprEdIz e ON e.EdIzID = t.EdIzID
    LEFT JOIN tbPredpr p ON p.IdPredpr = d.IdPredpr
    WHERE d.VidDoc = 1 AND d.KodSkl = CreateListArrivedGoodsReport.CODE_WAREHOUSE
      AND d.DateDoc >= date_trunc('day', CreateListArrivedGoodsReport.START_DATE)
      AND d.DateDoc < date_trunc('day', CreateListArrivedGoodsReport.END_DATE) + interval '1 day'
      AND GoodsChosen(t.KodGr, t.KodPGr, t.KodVid, t.PNT, CreateListArrivedGoodsReport.CODES_GROUPS,
                      CreateListArrivedGoodsReport.CODES_SUBGR, CreateListArrivedGoodsReport.CODES_ASSORTMENT,
                      CreateListArrivedGoodsReport.CODES_GOODS)
    ORDER BY g.NameGr, d.DateDoc, t.NameT
$$;

-- dbo.GetGoodsForReportTree: the raw materials of a node of the group tree (a group: subgroup and kind
-- 0; a subgroup: kind 0; a kind), for the report forms' goods list.
CREATE FUNCTION GetGoodsForReportTree(CODE_GROUP int DEFAULT NULL, CODE_SUBGROUP int DEFAULT 0,
    CODE_ASSORTMENT int DEFAULT 0, START_DATE timestamp DEFAULT NULL, END_DATE timestamp DEFAULT NULL,
    CODE_WAREHOUSE int DEFAULT NULL)
RETURNS TABLE(KodGr int, KodPGr int, KodVid int, PNT int, NameT varchar, NameSort varchar, Vlajn numeric,
    Jirn numeric)
LANGUAGE sql STABLE AS $$
    SELECT t.KodGr::int, t.KodPGr::int, t.KodVid::int, t.PNT, rtrim(t.NameT)::varchar, so.NameSort::varchar,
           t.Vlajn, t.Jirn
    FROM SprTovar t LEFT JOIN tbSort so ON so.IdSort = t.IdSort
    WHERE t.PriznSyria IS NOT NULL AND t.KodGr = GetGoodsForReportTree.CODE_GROUP
      AND ((coalesce(GetGoodsForReportTree.CODE_SUBGROUP, 0) = 0 AND coalesce(GetGoodsForReportTree.CODE_ASSORTMENT, 0) = 0)
           OR (t.KodPGr = GetGoodsForReportTree.CODE_SUBGROUP
               AND (coalesce(GetGoodsForReportTree.CODE_ASSORTMENT, 0) = 0 OR t.KodVid = GetGoodsForReportTree.CODE_ASSORTMENT)))
    ORDER BY t.NameT
$$;
