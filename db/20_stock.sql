-- Stock of the raw-material store: remains at a date, the weighted average price and its
-- registers, the movement of raw materials by name, the turnover balance sheet. Callers: 008
-- (CalcAvrPriseAbstract and its calculators, calcMovingRawMaterialByName), 004 dataBaseConnect
-- (getRemainsOfGoods*, createDA_listArrivedAvrPrise, getRawMaterialByName,
-- calcRawMaterialByName, writeTotalsMovingRawMaterialByName, getEnterprises_RawMaterialByName),
-- 022 fWeightPrise (WriteCalculatedTotals). GoodsChosen and GetGoodsForReportTree are in 19_documents.sql.
--
-- The movements are the lines of the store's documents (tbDocCaption / tbDocString): VidDoc 1
-- arrival, 2 disposal; the item key pnt_as_key is the line's PNT. A movement is "outside" when its
-- operation group carries money (tbGrOper.TypeGrOper 0, 1, 2: from or back to a supplier, a priced
-- transfer) and "inside" when it moves only quantity (3 return from production, 4 issue to
-- production). Accounting remains (mode 1) count only the documents entered in a report of the
-- responsible person (NumOtch set); operational remains (mode 0) count every document.
--
-- The weighted average itself is computed by the C# code (CalcAvrPriseAbstract.getPrise) over the
-- rows the count... procedures return: one opening row (no movements; REMAINS / REMAINS_PRISE the
-- saved state it starts from, 0 when there is none), then one row per document day with that day's
-- outside sums and quantities and inside quantities. The price it finds is saved per item, store and
-- day in ItemPrice (writeWeightedAveragePrice); a saved day is a checkpoint the next calculation
-- starts from.

CREATE VIEW vStockMoves AS
SELECT c.KodSkl, s.PNT, date_trunc('day', c.DateDoc) AS DayDoc, c.DateDoc, c.VidDoc, c.IdDoc, c.NumDoc,
       c.IdPredpr, c.IdGrOper, s.IdStr, s.KolF, s.KolF * coalesce(s.CenO, 0) AS SumDoc,
       coalesce(g.TypeGrOper, 0) IN (0, 1, 2) AS Outside, c.NumOtch IS NOT NULL AS Accounted
FROM tbDocString s
JOIN tbDocCaption c ON c.IdDoc = s.IdDoc
LEFT JOIN tbGrOper g ON g.IdGrOper = c.IdGrOper
WHERE c.VidDoc IN (1, 2);

-- Weighted average price and remains of an item in a store after the day DATE_PRICE.
CREATE TABLE ItemPrice (
    PNT_AS_KEY      int NOT NULL,
    CODE_WAREHOUSE  int NOT NULL,
    DATE_PRICE      datetime NOT NULL,
    PRICE           numeric NOT NULL,
    REMAINS         numeric NOT NULL,
    IDSTR           int,
    CLOSE_MONTH     boolean NOT NULL DEFAULT false,
    PRIMARY KEY (PNT_AS_KEY, CODE_WAREHOUSE, DATE_PRICE)
);

-- The weighted average price of an item for an accounting period (month closing).
CREATE TABLE AccountingOfGoods (
    PNT_AS_KEY          int NOT NULL,
    CODE_WAREHOUSE      int NOT NULL,
    START_DATE          datetime NOT NULL,
    END_DATE            datetime NOT NULL,
    WeightAveragePrice  float NOT NULL,
    PRIMARY KEY (PNT_AS_KEY, CODE_WAREHOUSE, START_DATE, END_DATE)
);

-- The period's arrivals and disposals of each item with its price and remains (month closing).
CREATE TABLE tbCalculatedTotals (
    CODE_WAREHOUSE  int NOT NULL,
    PNT_AS_KEY      int NOT NULL,
    START_DATE      datetime NOT NULL,
    END_DATE        datetime NOT NULL,
    ARRIVED_AMOUNT  numeric NOT NULL,
    ARRIVED_SUM     numeric NOT NULL,
    LEFT_AMOUNT     numeric NOT NULL,
    LEFT_SUM        numeric NOT NULL,
    PRICE           numeric,
    REMAINS         numeric NOT NULL,
    PRIMARY KEY (CODE_WAREHOUSE, PNT_AS_KEY, START_DATE, END_DATE)
);

-- Running arrival / disposal totals of an item up to a document day (movement by name, saved).
CREATE TABLE tbMovingTotals (
    CODE_WAREHOUSE  int NOT NULL,
    PNT             int NOT NULL,
    END_DATE        datetime NOT NULL,
    ARRIVED_AMOUNT  float NOT NULL,
    ARRIVED_SUM     float NOT NULL,
    LEFT_AMOUNT     float NOT NULL,
    LEFT_SUM        float NOT NULL,
    PRIMARY KEY (CODE_WAREHOUSE, PNT, END_DATE)
);

-- Quantity of an item in a store at the end of a day (all documents, or only the accounted ones).
CREATE FUNCTION StockRemains(KodSkl int, PNT int, OnDay timestamp, AccountedOnly boolean)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT coalesce(sum(CASE m.VidDoc WHEN 1 THEN m.KolF ELSE -m.KolF END), 0)
    FROM vStockMoves m
    WHERE m.KodSkl = StockRemains.KodSkl AND m.PNT = StockRemains.PNT
      AND m.DayDoc <= date_trunc('day', StockRemains.OnDay) AND (NOT StockRemains.AccountedOnly OR m.Accounted)
$$;

-- Name of an item in the stock lists: name, grade and moisture.
CREATE FUNCTION StockName(PNT int) RETURNS varchar LANGUAGE sql STABLE AS $$
    SELECT coalesce(GetNameSyrie(t.PNT), '') || CASE WHEN t.Vlajn > 0 THEN ' ' || trim_scale(t.Vlajn)::text ELSE '' END
    FROM SprTovar t WHERE t.PNT = StockName.PNT
$$;

-- The movements of an item per document day after the day AfterDay up to the day ToDay.
CREATE FUNCTION StockMovesByDay(KodSkl int, PNT int, AfterDay timestamp, ToDay timestamp, AccountedOnly boolean)
RETURNS TABLE(datedoc timestamp, pnt_as_key int, ARRIVED_SUM_OUTSIDE numeric, LEFT_SUM_OUTSIDE numeric,
              ARRIVED_OUTSIDE numeric, LEFT_OUTSIDE numeric, ARRIVED_INSIDE numeric, LEFT_INSIDE numeric,
              REMAINS numeric, REMAINS_PRISE numeric, idstr int)
LANGUAGE sql STABLE AS $$
    SELECT m.DayDoc, m.PNT,
           coalesce(sum(m.SumDoc) FILTER (WHERE m.VidDoc = 1 AND m.Outside), 0),
           coalesce(sum(m.SumDoc) FILTER (WHERE m.VidDoc = 2 AND m.Outside), 0),
           coalesce(sum(m.KolF) FILTER (WHERE m.VidDoc = 1 AND m.Outside), 0),
           coalesce(sum(m.KolF) FILTER (WHERE m.VidDoc = 2 AND m.Outside), 0),
           coalesce(sum(m.KolF) FILTER (WHERE m.VidDoc = 1 AND NOT m.Outside), 0),
           coalesce(sum(m.KolF) FILTER (WHERE m.VidDoc = 2 AND NOT m.Outside), 0),
           0::numeric, 0::numeric, max(m.IdStr)
    FROM vStockMoves m
    WHERE m.KodSkl = StockMovesByDay.KodSkl AND m.PNT = StockMovesByDay.PNT
      AND m.DayDoc > StockMovesByDay.AfterDay AND m.DayDoc <= date_trunc('day', StockMovesByDay.ToDay)
      AND (NOT StockMovesByDay.AccountedOnly OR m.Accounted)
    GROUP BY m.DayDoc, m.PNT
    ORDER BY m.DayDoc
$$;

-- The last saved price of an item in a store on or before a day (nothing for accounting remains).
CREATE FUNCTION StockCheckpoint(KodSkl int, PNT int, OnDay timestamp)
RETURNS TABLE(PRICE numeric, REMAINS numeric, DATE_PRICE timestamp) LANGUAGE sql STABLE AS $$
    SELECT ip.PRICE, ip.REMAINS, ip.DATE_PRICE FROM ItemPrice ip
    WHERE ip.PNT_AS_KEY = StockCheckpoint.PNT AND ip.CODE_WAREHOUSE = StockCheckpoint.KodSkl
      AND ip.DATE_PRICE <= StockCheckpoint.OnDay
    ORDER BY ip.DATE_PRICE DESC LIMIT 1
$$;

-- Goods of a store with remains at END_DATE and their last saved price, remains and its day
-- (CalcAvrPriseForReport: 020 remains, 001 inventory). MODE 0 operational, 1 accounting remains.
CREATE FUNCTION getRemainsOfGoods(END_DATE timestamp DEFAULT NULL, MODE int DEFAULT 0, CODE_WAREHOUSE int DEFAULT NULL)
RETURNS TABLE(code_gr tinyint, code_subgr tinyint, code_assortment tinyint, pnt_as_key int, name varchar,
              unit varchar, price numeric, remains numeric, accountDateGoods timestamp, package_bool int)
LANGUAGE sql STABLE AS $$
    SELECT t.KodGr, t.KodPGr, t.KodVid, t.PNT, StockName(t.PNT), e.EdIz,
           coalesce(p.PRICE, 0), coalesce(p.REMAINS, 0), p.DATE_PRICE,
           CASE WHEN (t.KodGr = 93 AND t.KodPGr = 0) OR t.KodGr = 99 THEN 1 ELSE 0 END
    FROM (SELECT DISTINCT m.PNT FROM vStockMoves m
          WHERE m.KodSkl = getRemainsOfGoods.CODE_WAREHOUSE) q
    JOIN SprTovar t ON t.PNT = q.PNT
    LEFT JOIN SprEdIz e ON e.EdIzID = t.EdIzID
    LEFT JOIN LATERAL StockCheckpoint(getRemainsOfGoods.CODE_WAREHOUSE, t.PNT,
        date_trunc('day', coalesce(getRemainsOfGoods.END_DATE, localtimestamp))) p ON getRemainsOfGoods.MODE = 0
    WHERE StockRemains(getRemainsOfGoods.CODE_WAREHOUSE, t.PNT, coalesce(getRemainsOfGoods.END_DATE, localtimestamp),
                       getRemainsOfGoods.MODE <> 0) <> 0
    ORDER BY t.KodGr, t.KodPGr, t.KodVid, 5
$$;

-- The same goods with their quantity at END_DATE, without prices.
CREATE FUNCTION getRemainsOfGoodsWithoutAvrPrice(END_DATE timestamp DEFAULT NULL, MODE int DEFAULT 0, CODE_WAREHOUSE int DEFAULT NULL)
RETURNS TABLE(code_gr tinyint, code_subgr tinyint, code_assortment tinyint, pnt_as_key int, name varchar,
              unit varchar, remains numeric, package_bool int)
LANGUAGE sql STABLE AS $$
    SELECT r.code_gr, r.code_subgr, r.code_assortment, r.pnt_as_key, r.name, r.unit,
           StockRemains(getRemainsOfGoodsWithoutAvrPrice.CODE_WAREHOUSE, r.pnt_as_key,
                        coalesce(getRemainsOfGoodsWithoutAvrPrice.END_DATE, localtimestamp),
                        getRemainsOfGoodsWithoutAvrPrice.MODE <> 0),
           r.package_bool
    FROM getRemainsOfGoods(getRemainsOfGoodsWithoutAvrPrice.END_DATE, getRemainsOfGoodsWithoutAvrPrice.MODE,
                           getRemainsOfGoodsWithoutAvrPrice.CODE_WAREHOUSE) r
$$;

-- The rows the weighted average of an item is computed from (see the head of this file): the
-- checkpoint saved on CALC_DATE (if any) and the movements of the days after it up to DATEDOC.
-- Without a checkpoint every movement up to DATEDOC counts, so none before STARTDATE is lost; the
-- opening row then bears the first day, so that no empty state is saved for the day before.
CREATE FUNCTION countWeightedAveragePriceRows(OnDay timestamp, Item int, CheckpointDay timestamp, KodSkl int,
    AccountedOnly boolean)
RETURNS TABLE(datedoc timestamp, pnt_as_key int, ARRIVED_SUM_OUTSIDE numeric, LEFT_SUM_OUTSIDE numeric,
              ARRIVED_OUTSIDE numeric, LEFT_OUTSIDE numeric, ARRIVED_INSIDE numeric, LEFT_INSIDE numeric,
              REMAINS numeric, REMAINS_PRISE numeric, idstr int)
LANGUAGE plpgsql STABLE AS $$
#variable_conflict use_variable
DECLARE
    p_to    timestamp := date_trunc('day', coalesce(OnDay, localtimestamp));
    cp      record;
    v_first timestamp;
BEGIN
    SELECT ip.PRICE, ip.REMAINS, ip.DATE_PRICE::timestamp AS day INTO cp FROM ItemPrice ip
    WHERE ip.PNT_AS_KEY = Item AND ip.CODE_WAREHOUSE = KodSkl AND NOT AccountedOnly
      AND ip.DATE_PRICE = date_trunc('day', CheckpointDay);
    IF FOUND THEN
        RETURN QUERY SELECT cp.day, Item, 0::numeric, 0::numeric, 0::numeric, 0::numeric, 0::numeric,
                            0::numeric, cp.REMAINS, cp.PRICE, 0;
        RETURN QUERY SELECT * FROM StockMovesByDay(KodSkl, Item, cp.day, p_to, AccountedOnly);
        RETURN;
    END IF;
    SELECT min(m.DayDoc) INTO v_first FROM vStockMoves m
    WHERE m.KodSkl = countWeightedAveragePriceRows.KodSkl AND m.PNT = Item AND m.DayDoc <= p_to
      AND (NOT AccountedOnly OR m.Accounted);
    IF v_first IS NULL THEN
        RETURN;
    END IF;
    RETURN QUERY SELECT v_first, Item, 0::numeric, 0::numeric, 0::numeric, 0::numeric,
                        0::numeric, 0::numeric, 0::numeric, 0::numeric, 0;
    RETURN QUERY SELECT * FROM StockMovesByDay(KodSkl, Item, v_first - interval '1 day', p_to, AccountedOnly);
END
$$;

-- Operational remains (all documents).
CREATE FUNCTION countWeightedAveragePrice(p_DATEDOC timestamp DEFAULT NULL, p_PNT_AS_KEY int DEFAULT NULL,
    STARTDATE timestamp DEFAULT NULL, CALC_DATE timestamp DEFAULT NULL, CODE_WAREHOUSE int DEFAULT NULL)
RETURNS TABLE(datedoc timestamp, pnt_as_key int, ARRIVED_SUM_OUTSIDE numeric, LEFT_SUM_OUTSIDE numeric,
              ARRIVED_OUTSIDE numeric, LEFT_OUTSIDE numeric, ARRIVED_INSIDE numeric, LEFT_INSIDE numeric,
              REMAINS numeric, REMAINS_PRISE numeric, idstr int)
LANGUAGE sql STABLE AS $$
    SELECT * FROM countWeightedAveragePriceRows(countWeightedAveragePrice.p_DATEDOC, countWeightedAveragePrice.p_PNT_AS_KEY,
        countWeightedAveragePrice.CALC_DATE, countWeightedAveragePrice.CODE_WAREHOUSE, false)
$$;

-- Accounting remains (only the documents in a report of the responsible person).
CREATE FUNCTION countWeightedAveragePrice1(p_DATEDOC timestamp DEFAULT NULL, p_PNT_AS_KEY int DEFAULT NULL,
    STARTDATE timestamp DEFAULT NULL, CALC_DATE timestamp DEFAULT NULL, CODE_WAREHOUSE int DEFAULT NULL)
RETURNS TABLE(datedoc timestamp, pnt_as_key int, ARRIVED_SUM_OUTSIDE numeric, LEFT_SUM_OUTSIDE numeric,
              ARRIVED_OUTSIDE numeric, LEFT_OUTSIDE numeric, ARRIVED_INSIDE numeric, LEFT_INSIDE numeric,
              REMAINS numeric, REMAINS_PRISE numeric, idstr int)
LANGUAGE sql STABLE AS $$
    SELECT * FROM countWeightedAveragePriceRows(countWeightedAveragePrice1.p_DATEDOC, countWeightedAveragePrice1.p_PNT_AS_KEY,
        countWeightedAveragePrice1.CALC_DATE, countWeightedAveragePrice1.CODE_WAREHOUSE, true)
$$;

-- Saves the price and remains of an item after the day ENDDATE (one row per item, store and day).
CREATE FUNCTION writeWeightedAveragePrice(PNT_AS_KEY int DEFAULT NULL, PRISE numeric DEFAULT NULL,
    REMAINS numeric DEFAULT NULL, IDSTR int DEFAULT NULL, ENDDATE timestamp DEFAULT NULL,
    CODE_WAREHOUSE int DEFAULT NULL, CLOSE_MONTH boolean DEFAULT false)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO ItemPrice AS ip (PNT_AS_KEY, CODE_WAREHOUSE, DATE_PRICE, PRICE, REMAINS, IDSTR, CLOSE_MONTH)
    VALUES (writeWeightedAveragePrice.PNT_AS_KEY, writeWeightedAveragePrice.CODE_WAREHOUSE,
            date_trunc('day', writeWeightedAveragePrice.ENDDATE), writeWeightedAveragePrice.PRISE,
            writeWeightedAveragePrice.REMAINS, writeWeightedAveragePrice.IDSTR, coalesce(writeWeightedAveragePrice.CLOSE_MONTH, false))
    ON CONFLICT (PNT_AS_KEY, CODE_WAREHOUSE, DATE_PRICE) DO UPDATE
    SET PRICE = excluded.PRICE, REMAINS = excluded.REMAINS, IDSTR = excluded.IDSTR, CLOSE_MONTH = excluded.CLOSE_MONTH
$$;

-- Goods of a store to price for the period STARTDATE..ENDDATE with the checkpoint saved before the
-- period (calcWeightAvrPrise, 022 fWeightPrise), so that computing a month again gives the same.
CREATE FUNCTION getGoodsWeightAvrPrise(STARTDATE timestamp DEFAULT NULL, ENDDATE timestamp DEFAULT NULL, CODE_WAREHOUSE int DEFAULT NULL)
RETURNS TABLE(pnt_as_key int, namet varchar, sort varchar, vlajn numeric, jirn numeric, price numeric,
              remains numeric, accountDateGoods timestamp)
LANGUAGE sql STABLE AS $$
    SELECT t.PNT, rtrim(t.NameT), rtrim(s.NameSort), t.Vlajn, t.Jirn, coalesce(p.PRICE, 0), coalesce(p.REMAINS, 0), p.DATE_PRICE
    FROM (SELECT DISTINCT m.PNT FROM vStockMoves m
          WHERE m.KodSkl = getGoodsWeightAvrPrise.CODE_WAREHOUSE
            AND m.DayDoc <= date_trunc('day', getGoodsWeightAvrPrise.ENDDATE)) q
    JOIN SprTovar t ON t.PNT = q.PNT
    LEFT JOIN tbSort s ON s.IdSort = t.IdSort
    LEFT JOIN LATERAL StockCheckpoint(getGoodsWeightAvrPrise.CODE_WAREHOUSE, t.PNT,
        date_trunc('day', getGoodsWeightAvrPrise.STARTDATE) - interval '1 day') p ON true
    ORDER BY 2
$$;

-- The price of an item for the accounting period.
CREATE FUNCTION updateWeightedAveragePriceForAccounting(PNT_AS_KEY int DEFAULT NULL, CODE_WAREHOUSE int DEFAULT NULL,
    START_DATE timestamp DEFAULT NULL, END_DATE timestamp DEFAULT NULL, PRICE float DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO AccountingOfGoods AS a (PNT_AS_KEY, CODE_WAREHOUSE, START_DATE, END_DATE, WeightAveragePrice)
    VALUES (updateWeightedAveragePriceForAccounting.PNT_AS_KEY, updateWeightedAveragePriceForAccounting.CODE_WAREHOUSE,
            updateWeightedAveragePriceForAccounting.START_DATE, updateWeightedAveragePriceForAccounting.END_DATE,
            coalesce(updateWeightedAveragePriceForAccounting.PRICE, 0))
    ON CONFLICT (PNT_AS_KEY, CODE_WAREHOUSE, START_DATE, END_DATE) DO UPDATE
    SET WeightAveragePrice = excluded.WeightAveragePrice
$$;

-- The period's totals of every item that moved in it, with its price for the period and its
-- remains at the end (022 fWeightPrise after the calculation); computing again replaces them.
CREATE FUNCTION WriteCalculatedTotals(START_DATE timestamp DEFAULT NULL, END_DATE timestamp DEFAULT NULL, CODE_WAREHOUSE int DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    DELETE FROM tbCalculatedTotals t
    WHERE t.CODE_WAREHOUSE = WriteCalculatedTotals.CODE_WAREHOUSE AND t.START_DATE = WriteCalculatedTotals.START_DATE
      AND t.END_DATE = WriteCalculatedTotals.END_DATE;
    INSERT INTO tbCalculatedTotals (CODE_WAREHOUSE, PNT_AS_KEY, START_DATE, END_DATE, ARRIVED_AMOUNT, ARRIVED_SUM,
                                    LEFT_AMOUNT, LEFT_SUM, PRICE, REMAINS)
    SELECT WriteCalculatedTotals.CODE_WAREHOUSE, m.PNT, WriteCalculatedTotals.START_DATE, WriteCalculatedTotals.END_DATE,
           coalesce(sum(m.KolF) FILTER (WHERE m.VidDoc = 1), 0), coalesce(sum(m.SumDoc) FILTER (WHERE m.VidDoc = 1), 0),
           coalesce(sum(m.KolF) FILTER (WHERE m.VidDoc = 2), 0), coalesce(sum(m.SumDoc) FILTER (WHERE m.VidDoc = 2), 0),
           (SELECT a.WeightAveragePrice FROM AccountingOfGoods a
            WHERE a.PNT_AS_KEY = m.PNT AND a.CODE_WAREHOUSE = WriteCalculatedTotals.CODE_WAREHOUSE
              AND a.START_DATE = WriteCalculatedTotals.START_DATE AND a.END_DATE = WriteCalculatedTotals.END_DATE),
           StockRemains(WriteCalculatedTotals.CODE_WAREHOUSE, m.PNT, WriteCalculatedTotals.END_DATE, false)
    FROM vStockMoves m
    WHERE m.KodSkl = WriteCalculatedTotals.CODE_WAREHOUSE
      AND m.DayDoc BETWEEN date_trunc('day', WriteCalculatedTotals.START_DATE) AND date_trunc('day', WriteCalculatedTotals.END_DATE)
    GROUP BY m.PNT
$$;

-- Saved totals of an item for a period (turnover sheet).
CREATE FUNCTION selCalculatedData_BalanceSheet(START_DATE timestamp DEFAULT NULL, END_DATE timestamp DEFAULT NULL,
    CODE_WAREHOUSE int DEFAULT NULL, PNT_AS_KEY int DEFAULT NULL, AVR_PRICE float DEFAULT NULL)
RETURNS TABLE(arrived_amount numeric, arrived_sum numeric, left_amount numeric, left_sum numeric, price numeric, remains numeric)
LANGUAGE sql STABLE AS $$
    SELECT t.ARRIVED_AMOUNT, t.ARRIVED_SUM, t.LEFT_AMOUNT, t.LEFT_SUM, t.PRICE, t.REMAINS FROM tbCalculatedTotals t
    WHERE t.CODE_WAREHOUSE = selCalculatedData_BalanceSheet.CODE_WAREHOUSE AND t.PNT_AS_KEY = selCalculatedData_BalanceSheet.PNT_AS_KEY
      AND t.START_DATE >= selCalculatedData_BalanceSheet.START_DATE AND t.END_DATE <= selCalculatedData_BalanceSheet.END_DATE
    ORDER BY t.START_DATE
$$;

-- Raw materials that moved in a store in the period, by group (movement by name).
CREATE FUNCTION getRawMaterialByName(START_DATE timestamp DEFAULT NULL, END_DATE timestamp DEFAULT NULL, CODE_WAREHOUSE int DEFAULT NULL)
RETURNS TABLE(code_gr tinyint, code_subgr tinyint, code_assort tinyint, pnt_as_key int, namet varchar)
LANGUAGE sql STABLE AS $$
    SELECT coalesce(t.KodGr, 0)::tinyint, coalesce(t.KodPGr, 0)::tinyint, coalesce(t.KodVid, 0)::tinyint, t.PNT, StockName(t.PNT)
    FROM (SELECT DISTINCT m.PNT FROM vStockMoves m
          WHERE m.KodSkl = getRawMaterialByName.CODE_WAREHOUSE
            AND m.DayDoc BETWEEN date_trunc('day', getRawMaterialByName.START_DATE) AND date_trunc('day', getRawMaterialByName.END_DATE)) q
    JOIN SprTovar t ON t.PNT = q.PNT
    ORDER BY 1, 5
$$;

-- The documents of one raw material in the period: number, date, counterparty, kind, quantity, sum.
CREATE FUNCTION calcRawMaterialByName(PNT_AS_KEY int DEFAULT NULL, START_DATE timestamp DEFAULT NULL,
    END_DATE timestamp DEFAULT NULL, CODE_WAREHOUSE int DEFAULT NULL)
RETURNS TABLE(numdoc int, datedoc timestamp, idpredpr smallint, viddoc tinyint, GOODS_AMOUNT numeric, GOODS_SUM numeric)
LANGUAGE sql STABLE AS $$
    SELECT m.NumDoc, m.DateDoc, m.IdPredpr::smallint, m.VidDoc, sum(m.KolF), sum(m.SumDoc)
    FROM vStockMoves m
    WHERE m.KodSkl = calcRawMaterialByName.CODE_WAREHOUSE AND m.PNT = calcRawMaterialByName.PNT_AS_KEY
      AND m.DayDoc BETWEEN date_trunc('day', calcRawMaterialByName.START_DATE) AND date_trunc('day', calcRawMaterialByName.END_DATE)
    GROUP BY m.IdDoc, m.NumDoc, m.DateDoc, m.IdPredpr, m.VidDoc
    ORDER BY m.DateDoc, m.VidDoc, m.NumDoc
$$;

-- Saves the running totals of a raw material up to a document day.
CREATE FUNCTION writeTotalsMovingRawMaterialByName(CODE_WAREHOUSE int DEFAULT NULL, PNT int DEFAULT NULL,
    END_DATE timestamp DEFAULT NULL, ARRIVED_AMOUNT float DEFAULT 0, ARRIVED_SUM float DEFAULT 0,
    LEFT_AMOUNT float DEFAULT 0, LEFT_SUM float DEFAULT 0, OUT rows_affected int)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    INSERT INTO tbMovingTotals AS t (CODE_WAREHOUSE, PNT, END_DATE, ARRIVED_AMOUNT, ARRIVED_SUM, LEFT_AMOUNT, LEFT_SUM)
    VALUES (writeTotalsMovingRawMaterialByName.CODE_WAREHOUSE, writeTotalsMovingRawMaterialByName.PNT,
            writeTotalsMovingRawMaterialByName.END_DATE, writeTotalsMovingRawMaterialByName.ARRIVED_AMOUNT,
            writeTotalsMovingRawMaterialByName.ARRIVED_SUM, writeTotalsMovingRawMaterialByName.LEFT_AMOUNT,
            writeTotalsMovingRawMaterialByName.LEFT_SUM)
    ON CONFLICT ON CONSTRAINT tbMovingTotals_pkey DO UPDATE
    SET ARRIVED_AMOUNT = excluded.ARRIVED_AMOUNT, ARRIVED_SUM = excluded.ARRIVED_SUM,
        LEFT_AMOUNT = excluded.LEFT_AMOUNT, LEFT_SUM = excluded.LEFT_SUM;
    GET DIAGNOSTICS rows_affected = ROW_COUNT;
END
$$;

-- Short names of the counterparties in a comma list of enterprise ids.
CREATE FUNCTION getEnterprises_RawMaterialByName(CODES_PNT varchar DEFAULT '')
RETURNS TABLE(IdPredpr int, namepredprshort varchar) LANGUAGE sql STABLE AS $$
    SELECT p.IdPredpr, coalesce(p.namePredprShort, p.namePredpr, '') FROM tbPredpr p
    WHERE p.IdPredpr = ANY (coalesce(string_to_array(nullif(regexp_replace(getEnterprises_RawMaterialByName.CODES_PNT, '\s', '', 'g'), ''), ',')::int[], '{}'))
    ORDER BY 2
$$;

-- Register of the average prices of the chosen goods that arrived in a store in the period, with
-- their last saved price, remains and its day (022 fGoodsAvrPriceReport / fWeightPrise through
-- CalcAvrPriseOfRemains and createDA_listArrivedAvrPrise).
CREATE FUNCTION CreateListGoodsReport(CODES_GROUPS varchar DEFAULT '', CODES_SUBGR varchar DEFAULT '',
    CODES_ASSORTMENT varchar DEFAULT '', CODES_GOODS varchar DEFAULT '', START_DATE timestamp DEFAULT NULL,
    END_DATE timestamp DEFAULT NULL, CODE_WAREHOUSE int DEFAULT NULL)
RETURNS TABLE(namegr varchar, pnt_as_key int, namet varchar, sort varchar, vlajn numeric, jirn numeric, ediz varchar,
              price numeric, remains numeric, accountDateGoods timestamp)
LANGUAGE sql STABLE AS $$
    SELECT rtrim(g.NameGr), t.PNT, rtrim(t.NameT), rtrim(s.NameSort), t.Vlajn, t.Jirn, e.EdIz,
           coalesce(p.PRICE, 0), coalesce(p.REMAINS, 0), p.DATE_PRICE
    FROM (SELECT DISTINCT m.PNT FROM vStockMoves m
          WHERE m.KodSkl = CreateListGoodsReport.CODE_WAREHOUSE AND m.VidDoc = 1
            AND m.DayDoc BETWEEN date_trunc('day', CreateListGoodsReport.START_DATE) AND date_trunc('day', CreateListGoodsReport.END_DATE)) q
    JOIN SprTovar t ON t.PNT = q.PNT
    LEFT JOIN SprGrup g ON g.KodGr = t.KodGr
    LEFT JOIN tbSort s ON s.IdSort = t.IdSort
    LEFT JOIN SprEdIz e ON e.EdIzID = t.EdIzID
    LEFT JOIN LATERAL StockCheckpoint(CreateListGoodsReport.CODE_WAREHOUSE, t.PNT,
        date_trunc('day', CreateListGoodsReport.END_DATE)) p ON true
    WHERE GoodsChosen(t.KodGr, t.KodPGr, t.KodVid, t.PNT, CreateListGoodsReport.CODES_GROUPS, CreateListGoodsReport.CODES_SUBGR,
                      CreateListGoodsReport.CODES_ASSORTMENT, CreateListGoodsReport.CODES_GOODS)
    ORDER BY 1, 3
$$;

-- Turnover balance sheet (008 CalcAvrPriceTurnoverBalanceSheet). Goods of a store that moved up to
-- ENDDATE with their arrivals and disposals up to then, the operation group and day of their last
-- arrival. The opening price is worked out by the caller from all the movements (price 0, remains 0,
-- no checkpoint day); moisture and fat are text here.
CREATE FUNCTION getGoodsForTurnroundDoc(ENDDATE timestamp DEFAULT NULL, CODE_WAREHOUSE int DEFAULT NULL)
RETURNS TABLE(code_gr tinyint, code_subgr tinyint, code_assortment tinyint, pnt_as_key int, namet varchar, sort varchar,
              vlajn varchar, jirn varchar, price numeric, remains numeric, arrived_amount numeric, arrived_sum numeric,
              left_amount numeric, left_sum numeric, idgroper int, accountDateGoods timestamp, last_date timestamp)
LANGUAGE sql STABLE AS $$
    SELECT coalesce(t.KodGr, 0)::tinyint, coalesce(t.KodPGr, 0)::tinyint, coalesce(t.KodVid, 0)::tinyint, t.PNT, coalesce(rtrim(t.NameT), ''),
           coalesce(rtrim(s.NameSort), ''),
           CASE WHEN t.Vlajn > 0 THEN trim_scale(t.Vlajn)::text ELSE '' END,
           CASE WHEN t.Jirn > 0 THEN trim_scale(t.Jirn)::text ELSE '' END,
           0::numeric, 0::numeric, q.arrived_amount, q.arrived_sum, q.left_amount, q.left_sum,
           coalesce(q.idgroper, 0), NULL::timestamp, q.last_date
    FROM (SELECT m.PNT,
                 coalesce(sum(m.KolF) FILTER (WHERE m.VidDoc = 1), 0) AS arrived_amount,
                 coalesce(sum(m.SumDoc) FILTER (WHERE m.VidDoc = 1), 0) AS arrived_sum,
                 coalesce(sum(m.KolF) FILTER (WHERE m.VidDoc = 2), 0) AS left_amount,
                 coalesce(sum(m.SumDoc) FILTER (WHERE m.VidDoc = 2), 0) AS left_sum,
                 (array_agg(m.IdGrOper ORDER BY m.DateDoc DESC, m.IdStr DESC) FILTER (WHERE m.VidDoc = 1))[1] AS idgroper,
                 max(m.DayDoc) FILTER (WHERE m.VidDoc = 1) AS last_date
          FROM vStockMoves m
          WHERE m.KodSkl = getGoodsForTurnroundDoc.CODE_WAREHOUSE AND m.DayDoc <= date_trunc('day', getGoodsForTurnroundDoc.ENDDATE)
          GROUP BY m.PNT) q
    JOIN SprTovar t ON t.PNT = q.PNT
    LEFT JOIN tbSort s ON s.IdSort = t.IdSort
    ORDER BY 1, 2, 3, 5
$$;

-- The rows for the weighted average over the days START_DATE..END_DATE: an empty opening row (the
-- caller starts from its own price and remains), then the movements per day.
CREATE FUNCTION countWeightedAveragePriceTurn(START_DATE timestamp DEFAULT NULL, END_DATE timestamp DEFAULT NULL,
    p_PNT_AS_KEY int DEFAULT NULL, CODE_WAREHOUSE int DEFAULT NULL)
RETURNS TABLE(datedoc timestamp, pnt_as_key int, ARRIVED_SUM_OUTSIDE numeric, LEFT_SUM_OUTSIDE numeric,
              ARRIVED_OUTSIDE numeric, LEFT_OUTSIDE numeric, ARRIVED_INSIDE numeric, LEFT_INSIDE numeric,
              REMAINS numeric, REMAINS_PRISE numeric, idstr int)
LANGUAGE sql STABLE AS $$
    SELECT date_trunc('day', countWeightedAveragePriceTurn.START_DATE) - interval '1 day', countWeightedAveragePriceTurn.p_PNT_AS_KEY,
           0::numeric, 0::numeric, 0::numeric, 0::numeric, 0::numeric, 0::numeric, 0::numeric, 0::numeric, 0
    UNION ALL
    SELECT * FROM StockMovesByDay(countWeightedAveragePriceTurn.CODE_WAREHOUSE, countWeightedAveragePriceTurn.p_PNT_AS_KEY,
        date_trunc('day', countWeightedAveragePriceTurn.START_DATE) - interval '1 day', countWeightedAveragePriceTurn.END_DATE, false)
$$;

-- Quantity and sum of an item's arrivals and disposals in the period.
CREATE FUNCTION calcBalanceSheet(START_DATE timestamp DEFAULT NULL, END_DATE timestamp DEFAULT NULL,
    CODE_WAREHOUSE int DEFAULT NULL, PNT_AS_KEY int DEFAULT NULL)
RETURNS TABLE(arrived_goods numeric, left_goods numeric, arrived_sum numeric, left_sum numeric)
LANGUAGE sql STABLE AS $$
    SELECT coalesce(sum(m.KolF) FILTER (WHERE m.VidDoc = 1), 0), coalesce(sum(m.KolF) FILTER (WHERE m.VidDoc = 2), 0),
           coalesce(sum(m.SumDoc) FILTER (WHERE m.VidDoc = 1), 0), coalesce(sum(m.SumDoc) FILTER (WHERE m.VidDoc = 2), 0)
    FROM vStockMoves m
    WHERE m.KodSkl = calcBalanceSheet.CODE_WAREHOUSE AND m.PNT = calcBalanceSheet.PNT_AS_KEY
      AND m.DayDoc BETWEEN date_trunc('day', calcBalanceSheet.START_DATE) AND date_trunc('day', calcBalanceSheet.END_DATE)
$$;

-- One item's line of the turnover sheet valued at the average prices: opening quantity and sum
-- (at START_AVR_PRICE), arrivals (outside at their prices, inside at END_AVR_PRICE), disposals, so
-- that the closing quantity is worth END_AVR_PRICE.
CREATE FUNCTION countWeightAvrTurnoverBalanceSheet(PNT_AS_KEY int DEFAULT NULL, STARTDATE timestamp DEFAULT NULL,
    ENDDATE timestamp DEFAULT NULL, START_AVR_PRICE numeric DEFAULT 0, END_AVR_PRICE numeric DEFAULT 0,
    CODE_WAREHOUSE int DEFAULT NULL)
RETURNS TABLE(col2 numeric, col3 numeric, col4 numeric, col5 numeric, col6 numeric, col7 numeric)
LANGUAGE sql STABLE AS $$
    WITH v AS (
        SELECT StockRemains(countWeightAvrTurnoverBalanceSheet.CODE_WAREHOUSE, countWeightAvrTurnoverBalanceSheet.PNT_AS_KEY,
                            date_trunc('day', countWeightAvrTurnoverBalanceSheet.STARTDATE) - interval '1 day', false) AS q0,
               coalesce(sum(m.KolF) FILTER (WHERE m.VidDoc = 1), 0) AS qin,
               coalesce(sum(m.SumDoc) FILTER (WHERE m.VidDoc = 1 AND m.Outside), 0)
                 + coalesce(sum(m.KolF) FILTER (WHERE m.VidDoc = 1 AND NOT m.Outside), 0) * coalesce(countWeightAvrTurnoverBalanceSheet.END_AVR_PRICE, 0) AS sin,
               coalesce(sum(m.KolF) FILTER (WHERE m.VidDoc = 2), 0) AS qout
        FROM vStockMoves m
        WHERE m.KodSkl = countWeightAvrTurnoverBalanceSheet.CODE_WAREHOUSE AND m.PNT = countWeightAvrTurnoverBalanceSheet.PNT_AS_KEY
          AND m.DayDoc BETWEEN date_trunc('day', countWeightAvrTurnoverBalanceSheet.STARTDATE) AND date_trunc('day', countWeightAvrTurnoverBalanceSheet.ENDDATE))
    SELECT v.q0, round(v.q0 * coalesce(countWeightAvrTurnoverBalanceSheet.START_AVR_PRICE, 0), 2), v.qin, round(v.sin, 2), v.qout,
           round(v.q0 * coalesce(countWeightAvrTurnoverBalanceSheet.START_AVR_PRICE, 0) + v.sin
                 - (v.q0 + v.qin - v.qout) * coalesce(countWeightAvrTurnoverBalanceSheet.END_AVR_PRICE, 0), 2)
    FROM v
$$;
